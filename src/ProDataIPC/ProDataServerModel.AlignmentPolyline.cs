/*
 * Serves interprocess requests for polyline and alignment work. Each public handler decodes a
 * byte-array command into an IPCCommand and reads its arguments by slot index. It then calls a
 * native polyseg or engine routine, writes the values it wants returned back into those same
 * slots, and encodes a reply with a status code. TMO_GetPolyline hands off to
 * BuildPolylineSegments, which works on a temporary copy of the alignment and turns its nodes into
 * point-to-point segments in meters. Slot numbers must match on both ends of the IPC link, so a
 * renumbered slot breaks the client.
 */
using System.Collections.Generic;
using Brimeto.Notelib;
using DPT3D = Brimeto.SCS900.Data.ProData.GeoAPI.DPT3D;
using LinearType = Brimeto.SCS900.Data.ProData.TMFormatUnits.LinearType;
using POLYSEG_NODE = Brimeto.SCS900.Data.ProData.PolysegAPIConstants.POLYSEG_NODE;
using TpUnitsApi = Brimeto.SCS900.Data.ProData.TpUnitsApi;
namespace ProDataIPC
{
    public partial class ProDataServerModel
    {
        /// <summary>
        /// Inserts one point node through PolySegNative.InsertPointNode. The reply carries the
        /// error code in slot 11 and the resulting node in slot 12.
        /// </summary>
        public byte[] PSEG_InsertPointPolyseg(byte[] commands)
        {
            // Slots 0 to 11 are read in the order the client packed them. Reading a slot with the
            // wrong type or index misreads the payload.
            IPCCommand pcsCmdObj = new IPCCommand((int)ProCommands.PSEG_InsertPointPolyseg, commands);
            int Header = pcsCmdObj.GetInt(0);
            int ChordDef = pcsCmdObj.GetInt(1);
            double X = pcsCmdObj.GetDouble(2);
            double Y = pcsCmdObj.GetDouble(3);
            double Z = pcsCmdObj.GetDouble(4);
            int SegType = pcsCmdObj.GetInt(5);
            int Side = pcsCmdObj.GetInt(6);
            int CurveIndex = pcsCmdObj.GetInt(7);
            int OriginalIndex = pcsCmdObj.GetInt(8);
            int PointNumber = pcsCmdObj.GetInt(9);
            string Xref = pcsCmdObj.GetString(10);
            int Error = pcsCmdObj.GetInt(11);
            DPT3D Point = new DPT3D();
            Point.x = X;
            Point.y = Y;
            Point.z = Z;
            // Point and Error are passed by ref, so the native call can change both.
            POLYSEG_NODE pResp = PolySegNative.InsertPointNode(Header, ChordDef, ref Point, SegType, Side, CurveIndex, OriginalIndex, PointNumber, Xref, ref Error);
            // Slots 2 to 4 are filled from the X, Y, Z locals read at entry, not from Point. The
            // reply therefore echoes the coordinates the client sent.
            pcsCmdObj.SetDouble(2, X);
            pcsCmdObj.SetDouble(3, Y);
            pcsCmdObj.SetDouble(4, Z);
            pcsCmdObj.SetInt(11, Error);
            pcsCmdObj.SetPolysegNode(12, pResp);
            // The status is 0 when a node came back and -1 when the native call returned null.
            return pcsCmdObj.OutputToClient(pResp != null ? 0 : -1);
        }
        /// <summary>
        /// Forms a segment through PolySegNative.FormSegmentPolyseg and returns the number of
        /// points inserted as the reply status.
        /// </summary>
        public byte[] PSEG_FormSegmentPolyseg(byte[] commands)
        {
            IPCCommand pcsCmdObj = new IPCCommand((int)ProCommands.PSEG_FormSegmentPolyseg, commands);
            int RefId = pcsCmdObj.GetInt(0);
            int SegmentID = pcsCmdObj.GetInt(1);
            int StartIndex = pcsCmdObj.GetInt(2);
            int NumPoints = pcsCmdObj.GetInt(3);
            int Interval = pcsCmdObj.GetInt(4);
            double Elevation = pcsCmdObj.GetDouble(5);
            double InstrumentHeight = pcsCmdObj.GetDouble(6);
            double Station = pcsCmdObj.GetDouble(7);
            double Elevation2 = pcsCmdObj.GetDouble(8);
            double Elevation3 = pcsCmdObj.GetDouble(9);
            double LastStation = pcsCmdObj.GetDouble(10);
            int CreationDate = pcsCmdObj.GetInt(11);
            int NumPointsInserted;
            // The three values from slots 5 to 7 travel to the native call as the x, y and z of
            // one DPT3D. LocalPt.x, .y and .z are then written back to slots 5, 6 and 7 in that
            // same order.
            DPT3D LocalPt = new DPT3D();
            LocalPt.x = Elevation;
            LocalPt.y = InstrumentHeight;
            LocalPt.z = Station;
            // The native result is cast to int and used directly as the reply status, so the
            // client reads the inserted-point count from the status rather than from a slot.
            NumPointsInserted = (int)PolySegNative.FormSegmentPolyseg(RefId, SegmentID, StartIndex, NumPoints, Interval, ref LocalPt, ref Elevation2, ref Elevation3, ref LastStation, ref CreationDate);
            pcsCmdObj.SetDouble(5, LocalPt.x);
            pcsCmdObj.SetDouble(6, LocalPt.y);
            pcsCmdObj.SetDouble(7, LocalPt.z);
            // Slots 8 to 11 return whatever the native call left in the ref arguments.
            pcsCmdObj.SetDouble(8, Elevation2);
            pcsCmdObj.SetDouble(9, Elevation3);
            pcsCmdObj.SetDouble(10, LastStation);
            pcsCmdObj.SetInt(11, CreationDate);
            return pcsCmdObj.OutputToClient(NumPointsInserted);
        }
        /// <summary>
        /// Inserts an arc node between a begin point and an end point. It follows the same pattern
        /// as the point insert, with the error code in slot 16 and the node in slot 17.
        /// </summary>
        public byte[] PSEG_InsertArcPolyseg(byte[] commands)
        {
            IPCCommand pcsCmdObj = new IPCCommand((int)ProCommands.PSEG_InsertArcPolyseg, commands);
            int nHeader = pcsCmdObj.GetInt(0);
            int nChordDef = pcsCmdObj.GetInt(1);
            int nOption = pcsCmdObj.GetInt(2);
            double fBcX = pcsCmdObj.GetDouble(3);
            double fBcY = pcsCmdObj.GetDouble(4);
            double fBcZ = pcsCmdObj.GetDouble(5);
            double fEcX = pcsCmdObj.GetDouble(6);
            double fEcY = pcsCmdObj.GetDouble(7);
            double fEcZ = pcsCmdObj.GetDouble(8);
            int nDirection = pcsCmdObj.GetInt(9);
            int nCurveIndex = pcsCmdObj.GetInt(10);
            int nOriginalIndex = pcsCmdObj.GetInt(11);
            int nBcPointNumber = pcsCmdObj.GetInt(12);
            int nPiPointNumber = pcsCmdObj.GetInt(13);
            int nEcPointNumber = pcsCmdObj.GetInt(14);
            string pszXref = pcsCmdObj.GetString(15);
            int nError = pcsCmdObj.GetInt(16);
            // Slots 3 to 5 become the begin point and slots 6 to 8 the end point, both passed by
            // ref.
            DPT3D PtBc = default(DPT3D);
            PtBc.x = fBcX;
            PtBc.y = fBcY;
            PtBc.z = fBcZ;
            DPT3D PtEc = default(DPT3D);
            PtEc.x = fEcX;
            PtEc.y = fEcY;
            PtEc.z = fEcZ;
            POLYSEG_NODE pResp = PolySegNative.InsertArcNode(nHeader, nChordDef, nOption, ref PtBc, ref PtEc, nDirection, nCurveIndex, nOriginalIndex, nBcPointNumber, nPiPointNumber, nEcPointNumber, pszXref, ref nError);
            // As with the point insert, the slots are refilled from the locals read at entry, not
            // from PtBc or PtEc.
            pcsCmdObj.SetDouble(3, fBcX);
            pcsCmdObj.SetDouble(4, fBcY);
            pcsCmdObj.SetDouble(5, fBcZ);
            pcsCmdObj.SetDouble(6, fEcX);
            pcsCmdObj.SetDouble(7, fEcY);
            pcsCmdObj.SetDouble(8, fEcZ);
            pcsCmdObj.SetInt(16, nError);
            pcsCmdObj.SetPolysegNode(17, pResp);
            // The status is 0 for a non-null node and -1 for null.
            return pcsCmdObj.OutputToClient(pResp != null ? 0 : -1);
        }
        /// <summary>
        /// Slots 0 to 3 give a linear unit type, an alignment id and a start and end station in
        /// meters.
        /// </summary>
        public byte[] TMO_GetPolyline(byte[] commands)
        {
            IPCCommand pcsCmdObj = new IPCCommand((int)ProCommands.TMO_GetPolyline, commands);
            LinearType eLinearType = (LinearType)pcsCmdObj.GetInt(0);
            int nHorizAlignId = pcsCmdObj.GetInt(1);
            double fStart = pcsCmdObj.GetDouble(2);
            double fEnd = pcsCmdObj.GetDouble(3);
            PRO_SEGMENT[] polyline = this.BuildPolylineSegments(eLinearType, nHorizAlignId, fStart, fEnd);
            // Slot 4 is true only when at least one segment was built. The status is always 1, so
            // clients must check slot 4 for an empty result.
            pcsCmdObj.SetBool(4, (polyline.Length > 0));
            pcsCmdObj.SetProSegmentArray(5, polyline);
            return pcsCmdObj.OutputToClient(1);
        }
        /// <summary>
        /// The nodes are linked by NextNode, and a node value of 0 ends the walk. Coordinates come
        /// back in meters and stations in TP units. fStart and fEnd do not drop any segments. They
        /// only add split points where consecutive node stations cross them, so every node pair
        /// still produces a segment.
        /// </summary>
        private PRO_SEGMENT[] BuildPolylineSegments(LinearType eLinearType, int nHorizAlignId, double fStart, double fEnd)
        {
            List<PRO_SEGMENT> Lines = new List<PRO_SEGMENT>();
            int polysegCopy = 0;
            // The work is done on a copy so that linearizing does not change the alignment stored
            // under nHorizAlignId. The copy is deleted after the walk.
            EngineInterop.TM_CopyPolyseg(nHorizAlignId, ref polysegCopy);
            // Sixteen entries are allocated, and only the first eight are given values here. The
            // rest stay zero.
            int[] rgNumPartPoints = new int[16];
            rgNumPartPoints[0] = 0;
            rgNumPartPoints[1] = 0;
            rgNumPartPoints[2] = 1;
            rgNumPartPoints[3] = 30;
            rgNumPartPoints[4] = 30;
            rgNumPartPoints[5] = 30;
            rgNumPartPoints[6] = 30;
            rgNumPartPoints[7] = 30;
            EngineInterop.TM_LinearizePolyseg(rgNumPartPoints, 100, polysegCopy);
            int headNode = 0;
            int tailNode = 0;
            EngineInterop.TM_PolysegHead(polysegCopy, ref headNode, ref tailNode);
            // fStart and fEnd are converted to TP units so they can be compared directly with the
            // fStation values that TM_PolysegNode returns.
            double StartStation = TpUnitsApi.MetersToTpUnits(fStart, eLinearType);
            double EndStation = TpUnitsApi.MetersToTpUnits(fEnd, eLinearType);
            // PreviousStation is only compared once bPrevExist is true, so this initial value
            // never takes part in a crossing test.
            double PreviousStation = double.MinValue;
            PRO_POINT Last = default(PRO_POINT);
            bool bPrevExist = false;
            int PrevNode = 0;
            int CurrentNode = headNode;
            while (CurrentNode != 0)
            {
                int nNodeType = 0;
                int nInfo1 = 0;
                int nInfo2 = 0;
                int nInfo3 = 0;
                int nInfo4 = 0;
                int nInfo5 = 0;
                int NextNode = 0;
                double fX = 0;
                double fY = 0;
                double fZ = 0;
                double fStation = 0;
                // One call fills the node type, the five info values, the neighbour links, the
                // coordinates and the station. NextNode drives the loop.
                EngineInterop.TM_PolysegNode(CurrentNode, ref nNodeType, ref nInfo1, ref nInfo2, ref nInfo3, ref nInfo4, ref nInfo5, ref PrevNode, ref NextNode, ref fX, ref fY, ref fZ, ref fStation);
                NLLocation Location = new NLLocation(TpUnitsApi.TpUnitsToMeters(fX, eLinearType), TpUnitsApi.TpUnitsToMeters(fY, eLinearType), TpUnitsApi.TpUnitsToMeters(fZ, eLinearType));
                if (bPrevExist == true)
                {
                    PRO_POINT CrossPoint = default(PRO_POINT);
                    bool bCrossed = false;
                    // A split is taken when the previous station lies before StartStation and the
                    // current station is at or past it, but not within station tolerance of it.
                    // For example, a previous station of 90, a current station of 110 and a start
                    // of 100 give a cross point at 100. If the current station equals 100 within
                    // tolerance, the node itself serves as the boundary and no extra point is
                    // added. Because the end test is an else-if, a pair that spans both start and
                    // end gets only the start split.
                    if (!NLMath.IsZeroStationDistance(fStation - StartStation) && fStation - StartStation >= 0.0 && PreviousStation - StartStation < 0.0)
                    {
                        Brimeto.SCS900.Data.ProData.P3EngVcAPIContants.tmPOINT3D Pt3D = default(Brimeto.SCS900.Data.ProData.P3EngVcAPIContants.tmPOINT3D);
                        int nPart = 0;
                        double fValue1 = 0;
                        double fValue2 = 0;
                        double fValue3 = 0;
                        // The cross point is added only when the station lookup returns 0.
                        // Otherwise bCrossed stays false and the pair is joined directly.
                        if (EngineInterop.TM_LocateStationOnPolyseg(polysegCopy, StartStation, ref nPart, ref Pt3D, ref fValue1, ref fValue2, ref fValue3) == 0)
                        {
                            CrossPoint = new PRO_POINT();
                            CrossPoint.X = TpUnitsApi.TpUnitsToMeters(Pt3D.x, eLinearType);
                            CrossPoint.Y = TpUnitsApi.TpUnitsToMeters(Pt3D.y, eLinearType);
                            CrossPoint.Z = TpUnitsApi.TpUnitsToMeters(Pt3D.z, eLinearType);
                            CrossPoint.Station = TpUnitsApi.TpUnitsToMeters(StartStation, eLinearType);
                            bCrossed = true;
                        }
                    }
                    else if (!NLMath.IsZeroStationDistance(fStation - EndStation) && fStation - EndStation >= 0.0 && PreviousStation - EndStation < 0.0)
                    {
                        // The end boundary uses the same crossing rule as the start, with
                        // EndStation in place of StartStation.
                        Brimeto.SCS900.Data.ProData.P3EngVcAPIContants.tmPOINT3D Pt3D = default(Brimeto.SCS900.Data.ProData.P3EngVcAPIContants.tmPOINT3D);
                        int nPart = 0;
                        double fValue1 = 0;
                        double fValue2 = 0;
                        double fValue3 = 0;
                        if (EngineInterop.TM_LocateStationOnPolyseg(polysegCopy, EndStation, ref nPart, ref Pt3D, ref fValue1, ref fValue2, ref fValue3) == 0)
                        {
                            CrossPoint = new PRO_POINT();
                            CrossPoint.X = TpUnitsApi.TpUnitsToMeters(Pt3D.x, eLinearType);
                            CrossPoint.Y = TpUnitsApi.TpUnitsToMeters(Pt3D.y, eLinearType);
                            CrossPoint.Z = TpUnitsApi.TpUnitsToMeters(Pt3D.z, eLinearType);
                            CrossPoint.Station = TpUnitsApi.TpUnitsToMeters(EndStation, eLinearType);
                            bCrossed = true;
                        }
                    }
                    // The node pair is split into two segments: Last to the cross point here, then
                    // the cross point to the current node below. With the 90/100/110 example, this
                    // gives 90→100 and 100→110.
                    if (bCrossed)
                    {
                        PRO_SEGMENT CrossSegment = new PRO_SEGMENT();
                        CrossSegment.Point1 = Last;
                        CrossSegment.Point2 = CrossPoint;
                        Lines.Add(CrossSegment);
                        Last = CrossPoint;
                        bPrevExist = true;
                    }
                }
                // Each node's point uses the meter coordinates from Location and its station
                // converted back to meters.
                PRO_POINT LastPoint = new PRO_POINT();
                LastPoint.X = Location.x;
                LastPoint.Y = Location.y;
                LastPoint.Z = Location.z;
                LastPoint.Station = TpUnitsApi.TpUnitsToMeters(fStation, eLinearType);
                // The first node only seeds Last, so N nodes yield N−1 segments plus one more for
                // each boundary crossing.
                if (bPrevExist == true)
                {
                    PRO_SEGMENT NewSegment = new PRO_SEGMENT();
                    NewSegment.Point1 = Last;
                    NewSegment.Point2 = LastPoint;
                    Lines.Add(NewSegment);
                }
                // Last and PreviousStation move forward together so the next pass tests the
                // crossing against this node.
                PrevNode = CurrentNode;
                CurrentNode = NextNode;
                PreviousStation = fStation;
                Last = LastPoint;
                bPrevExist = true;
            }
            // The temporary copy is released before returning. If this line is skipped, each
            // request leaves an engine polyseg behind.
            EngineInterop.TM_DeletePolyseg(polysegCopy);
            return Lines.ToArray();
        }
        /// <summary>
        /// Slots 0 to 9 are handed to SearchBestValue. The values it changes are written back into
        /// slots 5 to 9.
        /// </summary>
        public byte[] TMO_InitStations(byte[] commands)
        {
            IPCCommand pcsCmdObj = new IPCCommand((int)ProCommands.TMO_InitStations, commands);
            bool useTemplates = pcsCmdObj.GetBool(0);
            int roadway = pcsCmdObj.GetInt(1);
            int templateCount = pcsCmdObj.GetInt(2);
            int alignment = pcsCmdObj.GetInt(3);
            int option = pcsCmdObj.GetInt(4);
            bool isValid = pcsCmdObj.GetBool(5);
            bool hasTemplate = pcsCmdObj.GetBool(6);
            double stationLocation = pcsCmdObj.GetDouble(7);
            double startStation = pcsCmdObj.GetDouble(8);
            double endStation = pcsCmdObj.GetDouble(9);
            // isValid, hasTemplate and the three station values are passed by ref, so the reply
            // carries SearchBestValue's results rather than the client's inputs.
            bool resp = this.SearchBestValue(useTemplates, roadway, templateCount, alignment, option, ref isValid, ref hasTemplate, ref stationLocation, ref startStation, ref endStation);
            pcsCmdObj.SetBool(5, isValid);
            pcsCmdObj.SetDouble(7, stationLocation);
            pcsCmdObj.SetDouble(8, startStation);
            pcsCmdObj.SetDouble(9, endStation);
            pcsCmdObj.SetBool(6, hasTemplate);
            // The boolean result becomes status 1 or 0.
            return pcsCmdObj.OutputToClient(resp ? 1 : 0);
        }
    }
}
