/*
 * Models a road cross-section line as a start point plus a chain of segments, and converts it to
 * fixed-size structs for unmanaged marshaling. PRO_XSECTION_POLYLINE_INTERNAL keeps FirstPoint and
 * a private segment list. AddPoint links each new segment to the previous end point, and
 * PointCount, GetPoint and RightHingePoint read their results from that chain.
 * PRO_XSECTION_POLYLINE copies only the header fields (first point, IDs, usage, side, name) into a
 * struct whose name is cut to 17 bytes; the segments are not carried over. PRO_XSECTION_POINT
 * stores coordinates with a name padded or truncated to 256 bytes.
 */
using SCS900DxfUnmanaged;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProDataIPC
{
    public struct PRO_XSECTION_POINT
    {
        /// <summary>
        /// Always allocates a 256-byte Name so the by-value marshal size holds; a null name leaves
        /// it all zeros, a 10-byte name fills bytes 0-9 and leaves the rest zero, and a 300-byte
        /// name keeps only its first 256 bytes.
        /// </summary>
        public PRO_XSECTION_POINT(double x, double y, double z, byte[] name,
            double dStation, int nUse)
        {
            X = x;
            Y = y;
            Z = z;
            Name = new byte[256];
            Array.Clear(Name, 0, Name.Length);
            if (name != null)
            {
                Array.Copy(name, Name, name.Length > Name.Length ? Name.Length : name.Length);
            }
            Station = dStation;
            Usage = nUse;
            TieToGround=false;
        }
        public double X, Y, Z, Station;
        /// <summary>
        /// The marshaler expects exactly 256 bytes here; a default-constructed struct has a null
        /// Name, so only points built with the constructor satisfy this size.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,SizeConst=256) ]
        public byte[] Name;
        public int Usage;
        public bool TieToGround;
    }
    public struct PRO_XSECTION_POLYLINE
    {
        /// <summary>
        /// Copies the header fields but not the segment list, and truncates or zero-pads the name
        /// to the 17 bytes declared by the MarshalAs attribute below.
        /// </summary>
        public PRO_XSECTION_POLYLINE(PRO_XSECTION_POLYLINE_INTERNAL polylineInternal)
        {
            FirstPoint = polylineInternal.FirstPoint;
            RoadwayID = polylineInternal.RoadwayID;
            Usage = polylineInternal.Usage;
            TemplateIndex = polylineInternal.TemplateIndex;
            Name = new byte[17];
            Array.Clear(Name, 0, Name.Length);
            SITIndex = polylineInternal.SITIndex;
            Side = polylineInternal.Side;
            if (polylineInternal.Name != null)
            {
                Array.Copy(polylineInternal.Name, Name, polylineInternal.Name.Length > Name.Length ? Name.Length : polylineInternal.Name.Length);
            }
        }
        public PRO_XSECTION_POINT FirstPoint;
        public int RoadwayID;
        public int TemplateIndex;
        public int SITIndex;
        public int Side;
        public int Usage;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] Name;
    }

    public class PRO_XSECTION_POLYLINE_INTERNAL
    {
        /// <summary>
        /// Leaves the segment list null, so AddPoint, PointCount, SegmentCount, Segments, GetPoint
        /// and RightHingePoint all need an instance built by one of the other two constructors.
        /// </summary>
        public PRO_XSECTION_POLYLINE_INTERNAL(bool bValid)
        {
            // A default struct, whose Name array is null rather than 256 bytes.
            FirstPoint = new PRO_XSECTION_POINT();
            RoadwayID = -1;
            TemplateIndex = -1;
            Usage = 0;
            segments = null;
            Name = new byte[0];
            SITIndex = -1;
            IsValid = bValid;
            Side = -1;
        }
        public PRO_XSECTION_POLYLINE_INTERNAL(PRO_XSECTION_POINT firstPoint, int roadwayID)
        {
            FirstPoint = firstPoint;
            RoadwayID = roadwayID;
            Usage = 0;
            TemplateIndex = -1;
            segments = new List<PRO_XSECTION_SEGMENT>();
            Name = new byte[0];
            SITIndex = -1;
            IsValid = true;
            Side = -1;
        }
        public PRO_XSECTION_POLYLINE_INTERNAL(PRO_XSECTION_POINT firstPoint, int roadwayID,
            int nLRSide, int nTemplateIndex,
            int nSITIndex, int nTemplateUse)
        {
            FirstPoint = firstPoint;
            RoadwayID = roadwayID;
            Usage = nTemplateUse;
            TemplateIndex = nTemplateIndex;
            segments = new List<PRO_XSECTION_SEGMENT>();
            Name = new byte[0];
            SITIndex = nSITIndex;
            IsValid = true;
            Side = nLRSide;
        }
        /// <summary>
        /// Copies the whole array with no length limit (a null argument throws); the 17-byte cut
        /// happens only when a PRO_XSECTION_POLYLINE is built from this object.
        /// </summary>
        public void SetName(byte[] name)
        {
            Name = new byte[name.Length];
            Array.Copy(name, Name, Name.Length);
        }
        /// <summary>
        /// Each new segment starts at the end of the last one, so neighbouring segments share an
        /// end point: with FirstPoint A, adding B then C gives segments (A,B) and (B,C).
        /// </summary>
        public void AddPoint(PRO_XSECTION_POINT point)
        {
            PRO_XSECTION_SEGMENT segment = new PRO_XSECTION_SEGMENT();
            if (segments.Count > 0)
            {
                segment.Point1 = segments[segments.Count - 1].Point2;
            }
            else
            {
                segment.Point1 = FirstPoint;
            }
            segment.Point2 = point;
            segments.Add(segment);
        }

        //
        // Summary:
        //     Returns the last point on which the polyline can be extended.
        //
        // Returns:
        //     The hinge point for the polyline.
        public PRO_XSECTION_POINT RightHingePoint
        {
            get
            {
                if (segments.Count > 0)
                    return segments[segments.Count - 1].Point2;
                else
                    return FirstPoint;
            }
        }

        //
        // Summary:
        //     This property returns the number of points that make up the polyline.
        //
        // Returns:
        //     The number of points that make up the polyline.
        public Int32 PointCount { get { return segments.Count + 1; } }
        //
        // Summary:
        //     This property returns the total number of segments on the polyline.
        //
        // Returns:
        //     Segment count.
        public Int32 SegmentCount { get { return segments.Count; } }
        /// <summary>
        /// Returns a new array on each call, so adding or removing elements in it does not change
        /// the polyline's own list.
        /// </summary>
        public PRO_XSECTION_SEGMENT[]  Segments { get { return segments.ToArray(); } } 
        //
        // Returns:
        //     Retrieves a point by the specified index.
        //
        // Parameters:
        //   index:
        //     Index of the point you want to retrieve.
        //
        //   point:
        //     'ref' variable that receives the point.
        //
        // Returns:
        //     'true' if successful.
        public bool GetPoint(int index, ref PRO_XSECTION_POINT point)
        {
            if (index < 0 || index >= PointCount)
            {
                return false;
            }
            // Indices below SegmentCount take the start of that segment, and the last index takes
            // the end of the final segment: for segments (A,B),(B,C), PointCount is 3 and indices
            // 0, 1, 2 give A, B, C.
            if(index <= SegmentCount-1)
                point = segments[index].Point1;
            else
                point = segments[index - 1].Point2;
            return true;
        }

        public bool IsValid;
        public PRO_XSECTION_POINT FirstPoint;
        public Int32 RoadwayID;
        /// <summary>
        /// TemplateIndex, SITIndex and Side are set to -1 unless the six-argument constructor
        /// supplies them.
        /// </summary>
        public Int32 TemplateIndex;
        public Int32 SITIndex;
        public Int32 Side;
        public Int32 Usage;
        public Byte[] Name;
        private List<PRO_XSECTION_SEGMENT> segments;
         
    }
}
