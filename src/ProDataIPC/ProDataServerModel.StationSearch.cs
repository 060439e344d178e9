/*
 * Wraps native engine calls to pick a starting station on an alignment and to classify
 * cross-section template shapes. SearchBestValue looks first for the smallest station that any
 * template locates on the roadway and clamps it to the alignment's start and end. If no such
 * station survives, it walks cross sections forward from the alignment start until ValidateRange
 * accepts one. ReadHeader, TryDecodeSegment and FindMatchingOffset find shapes inside a template,
 * and DecodeBlock classifies each shape. Several calls share the class's dataBuffer as scratch
 * space, and every engine call here counts a nonzero return as failure.
 */
using System;
using System.Runtime.InteropServices;
using static Brimeto.SCS900.Data.ProData.P3EngVcAPIContants;

namespace ProDataIPC
{
    public partial class ProDataServerModel
    {
        /// <summary>
        /// Returns the record handle that TM_GetRoadway reports for this roadway and index, or -1
        /// when the call fails; the count and other outputs are read into locals and dropped.
        /// </summary>
        private int ResolveIndex(int Roadway, int Index)
        {
            int Unused = 0;
            int Count = 0;
            int RecordHandle = 0;

            if (EngineInterop.TM_GetRoadway(Roadway, Index, ref RecordHandle, ref Unused, ref Unused, ref Count, ref Unused, dataBuffer) != 0)
                return -1;
            return RecordHandle;
        }

        /// <summary>
        /// Accepts a station only if a cross section can be created, its design at that station can
        /// be read, and the resulting header polyseg has at least one point.
        /// </summary>
        private bool ValidateRange(double Station, int Roadway)
        {
            int Xsection = 0;
            int Polyseg = 0;
            if (EngineInterop.TM_InitXsection(ref Xsection) != 0)
                return false;
            try
            {
                double StatLoc = 0;
                double Elevation = 0;
                double Offset = 0;
                int Field1 = 0;
                int Field2 = 0;
                int Field3 = 0;
                int Field4 = 0;
                int Field5 = 0;
                int Field6 = 0;
                int Field7 = 0;
                int Field8 = 0;
                int Field9 = 0;
                int Field10 = 0;
                int Field11 = 0;

                // Unmanaged scratch space for 25 Int32 values that TM_GetXDesign fills; it is
                // freed on both the failure and the success branch.
                var intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)) * 25);
                if (EngineInterop.TM_GetXDesign(Station, Xsection, Roadway, 1, 0, ref StatLoc, ref Elevation, ref Offset, ref Offset,
                        ref Field1, ref Field2, ref Field3, ref Field4, ref Field5, ref Field6, ref Field7, ref Field8, ref Field9,
                        ref Polyseg, ref Field10, ref Field11, intPtr) != 0)
                {
                    Marshal.FreeHGlobal(intPtr);
                    return false;
                }
                Marshal.FreeHGlobal(intPtr);

                int Unused = 0;
                int PointCount = 0;
                Offset = 0;
                // Offset and Unused only absorb outputs here; PointCount is the single value this
                // check reads.
                if (EngineInterop.TM_GetHeaderPolyseg(Polyseg, ref Offset, ref Offset, ref Offset, ref Offset, ref Offset,
                        ref Unused, ref PointCount, ref Unused, ref Unused, ref Unused, ref Unused) != 0)
                    return false;
                if (PointCount < 1)
                    return false;
            }
            finally
            {
                // Runs on every exit after TM_InitXsection succeeds, so the cross section is
                // released even on the early false returns.
                EngineInterop.TM_FreeXsection(Xsection);
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the alignment header cannot be read. Otherwise IsValid tells
        /// whether a usable station was found, HasTemplate tells whether a template located one,
        /// and Staloc holds the result.
        /// </summary>
        private bool SearchBestValue(bool UseTemplates, int Roadway, int TemplateCount, int Alignment, int Option,
                 ref bool IsValid, ref bool HasTemplate, ref double Staloc, ref double StartStation, ref double EndStation)
        {
            int Unused = 0;
            int Polyseg = 0;
            // -9.99E+27 marks "no station yet" and is compared directly in the checks below.
            var BestStation = -9.99E+27;
            int Template = 1;
            double Stat = 0;
            double Origin = 0;
            int FoundRoadway = 0;

            IsValid = HasTemplate = true;
            if (UseTemplates)
            {
                for (var Index = 0; Index < TemplateCount; Index++)
                {
                    ResolveIndex(Roadway, Index);
                    int TemplateHandle = -1;
                    if (EngineInterop.TM_GetHeaderTemplate(Roadway, Index, 0, 0, ref Stat, ref TemplateHandle, ref Unused, ref Unused, dataBuffer) == 0)
                    {
                        if (EngineInterop.TM_LocateStationRoadway(Stat, Roadway, Index, TemplateHandle, ref Stat, ref Unused) == 0)
                        {
                            // Keeps the smallest located station together with the template handle
                            // that produced it.
                            if (BestStation == -9.99E+27 || Stat < BestStation)
                            {
                                BestStation = Stat;
                                Template = TemplateHandle;
                            }
                        }
                    }
                }
            }
            // Also true when UseTemplates is false or TemplateCount is zero, since the loop then
            // never records a station.
            if (BestStation == -9.99E+27)
                HasTemplate = false;

            double Start = 0;
            EndStation = 0;
            if (EngineInterop.TM_GetHal(Alignment, ref Start, ref Unused, ref Unused, ref Polyseg, dataBuffer) != 0)
                return false;

            int Computed = 0;
            // Computes the alignment's end station into EndStation; the temporary polyseg it
            // creates is deleted right away.
            EngineInterop.TM_ComputePolysegRec(Polyseg, 1, 0, ref Origin, ref EndStation, ref Computed);
            EngineInterop.TM_DeletePolyseg(Computed);
            // Clamps the template station to the alignment range. With Start 100 and End 500, a
            // station of 80 becomes 100, while 600 is dropped back to the sentinel.
            if (BestStation != -9.99E+27)
            {
                if (BestStation < Start)
                    BestStation = Start;
                if (BestStation > EndStation)
                    BestStation = -9.99E+27;
            }
            Staloc = Start;
            StartStation = Start;
            // When a clamped template station remains, TM_StationToLengthHal converts it into
            // Staloc and the search ends.
            if (!Brimeto.Notelib.NLConstants.IsMissingValue(BestStation))
            {
                EngineInterop.TM_StationToLengthHal(BestStation, Template, Alignment, ref Staloc);
                return true;
            }

            int Found = -1;
            FoundRoadway = -1;
            BestStation = Start;
            // Fallback: the first cross section at or after Start is accepted as found without
            // further checks when Found is nonzero.
            if (EngineInterop.TM_FindXsection(BestStation, 0, FIND_GE, ref Stat, ref Staloc, ref FoundRoadway, ref Unused, ref Found) == 0 && Found != 0)
                return true;

            bool Valid = false;
            double Next = 0;
            // Otherwise steps to the next strictly greater cross-section station, starting from
            // Start, and validates each one in turn. The loop stops when a station validates or
            // when the find call fails.
            while (!Valid)
            {
                if (EngineInterop.TM_FindXsection(BestStation, 0, FIND_GT, ref Next, ref Staloc, ref FoundRoadway, ref Unused, ref Found) != 0)
                    break;
                BestStation = Next;
                Valid = ValidateRange(BestStation, FoundRoadway);
            }
            // No usable section: Staloc returns to Start and IsValid is cleared, but the method
            // still reports success.
            if (!Valid)
            {
                Staloc = Start;
                IsValid = false;
            }
            return true;
        }

        /// <summary>
        /// Any non-negative roadway number counts as valid, including 0.
        /// </summary>
        public static bool IsValidRoadway(int nRoadway)
        {
            return nRoadway >= 0;
        }

        /// <summary>
        /// Returns -1 when the shape header cannot be read. It returns 0 when the flag is zero,
        /// when there are fewer than two points, or when the type is outside 1..3; otherwise it
        /// returns the type. For example, flag 1, 5 points and type 2 yield 2, while the same shape
        /// with 1 point yields 0.
        /// </summary>
        private int DecodeBlock(int ShapeNo, int ShapeHandle, ref byte[] Buffer)
        {
            double Value = 0;
            int Unused = 0;
            int ShapeType = 0;
            int PointCount = 0;
            int Extra = 0;
            int Flag = 0;

            if (EngineInterop.TM_GetShapeHeader(ShapeHandle, ShapeNo, ref Value, ref Unused, ref Unused, ref ShapeType, ref Unused,
                    ref Unused, ref Unused, ref Flag, ref Unused, ref Unused, ref Unused, ref Unused, ref PointCount, ref Extra, Buffer) != 0)
                return -1;
            if (Flag == 0 || PointCount < 2)
                return 0;
            if (ShapeType == 1 || ShapeType == 2 || ShapeType == 3)
                return ShapeType;
            return 0;
        }

        /// <summary>
        /// Returns true whenever the shape lookup succeeds, even if DecodeBlock then gives -1 or 0.
        /// Callers must read ShapeType to tell these cases apart.
        /// </summary>
        private bool TryDecodeSegment(int Roadway, int Template, int Section, int Element, int Side, int ShapeIndex,
                 ref byte[] Buffer, out int ShapeType)
        {
            double Value1 = 0;
            double Value2 = 0;
            double Value3 = 0;
            int Unused = -1;
            int ShapeNo = 0;
            int ShapeHandle = 0;
            ShapeType = 0;

            if (EngineInterop.TM_GetShapeinTemplate(Roadway, Template, Section, Element, Side, ShapeIndex,
                    ref Value1, ref Value2, ref Value3, ref ShapeHandle, ref ShapeNo,
                    ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused,
                    ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused) != 0)
                return false;
            ShapeType = DecodeBlock(ShapeNo, ShapeHandle, ref Buffer);
            return true;
        }

        private bool ReadHeader(int Design, int Line, int Point, ref byte[] Buffer, out int Roadway, out int Template,
                 out int Side, out int Section, out int Element, out int ShapeIndex, out int ShapeNo, out int ShapeHandle,
                 out int ShapeCount)
        {
            // Every output is preset to -1, and ShapeCount to 0, so the early false returns still
            // leave defined values.
            Roadway = Template = Side = Section = Element = ShapeIndex = ShapeNo = ShapeHandle = -1;
            ShapeCount = 0;
            if (Design < 0)
                return false;
            if (Line < 0)
                return false;
            // Maps the design, line and point to the roadway, template, section, element, side and
            // shape index used by the calls below.
            if (EngineInterop.TM_GetSitIndexXdesign(Design, Line, Point, ref Roadway, ref Template, ref Section, ref Element,
                    ref Side, ref ShapeIndex) != 0)
                return false;

            var Index = 0;
            double Stat = 0;
            int TemplateHandle = 0;
            int LeftCount = 0;
            int RightCount = 0;
            if (EngineInterop.TM_GetHeaderTemplate(Roadway, Template, Index, Element, ref Stat, ref TemplateHandle, ref LeftCount,
                    ref RightCount, Buffer) != 0)
                return false;
            // Side 0 takes the left shape count; any other side value takes the right count.
            ShapeCount = Side == 0 ? LeftCount : RightCount;

            double Value1 = 0;
            double Value2 = 0;
            double Value3 = 0;
            int Unused = -1;
            if (EngineInterop.TM_GetShapeinTemplate(Roadway, Template, Section, Element, Side, ShapeIndex,
                    ref Value1, ref Value2, ref Value3, ref ShapeHandle, ref ShapeNo,
                    ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused,
                    ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused) != 0)
                return false;
            return true;
        }

        /// <summary>
        /// Walks the shapes on the chosen side from last to first and returns the highest index
        /// whose decoded type equals ShapeType. With 4 shapes of types 1, 2, 1, 0 and ShapeType 1,
        /// the result is index 2. ShapeIndex stays 0 on failure, which is also a valid index, so
        /// the return value decides.
        /// </summary>
        private bool FindMatchingOffset(int ShapeType, int Roadway, int Template, int Section, int Element, int Side,
                 byte[] Buffer, out int ShapeIndex)
        {
            double Stat = 0;
            int TemplateHandle = 0;
            int LeftCount = 0;
            int RightCount = 0;
            ShapeIndex = 0;

            if (EngineInterop.TM_GetHeaderTemplate(Roadway, Template, Section, Element, ref Stat, ref TemplateHandle, ref LeftCount,
                    ref RightCount, Buffer) != 0)
                return false;
            var Count = Side == 0 ? LeftCount : RightCount;
            for (var Index = Count - 1; Index >= 0; Index--)
            {
                int ShapeHandle = 0;
                int ShapeNo = 0;
                int Unused = -1;
                double Value = 0;
                // Value receives all three doubles only as a sink; the match depends on the shape
                // handle and number alone.
                if (EngineInterop.TM_GetShapeinTemplate(Roadway, Template, Section, Element, Side, Index,
                        ref Value, ref Value, ref Value, ref ShapeHandle, ref ShapeNo,
                        ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused,
                        ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused, ref Unused) == 0 &&
                    DecodeBlock(ShapeNo, ShapeHandle, ref Buffer) == ShapeType)
                {
                    ShapeIndex = Index;
                    return true;
                }
            }
            return false;
        }
    }
}
