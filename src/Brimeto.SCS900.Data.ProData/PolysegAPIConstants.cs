using System;
using System.Runtime.InteropServices;
using static Brimeto.SCS900.Data.ProData.GeoAPI;

namespace Brimeto.SCS900.Data.ProData
{
    /// <summary>
    /// Class to hold constants that are defined in POLYSEG. These constants are used through PolysegAPI
    /// wrapper calls by consuming code.
    /// </summary>
    public static class PolysegAPIConstants
    {
        // Node types - used by PSEG_InsertPoint
        public const int NODE_POT = 0;		// Point on tangent
        public const int NODE_PT = 1;		// Single point
        public const int NODE_BC = 2;
        public const int NODE_EC = 3;
        public const int NODE_RP = 4;
        public const int NODE_TS = 5;
        public const int NODE_SC = 6;
        public const int NODE_SS = 7;
        public const int NODE_CS = 8;
        public const int NODE_ST = 9;
        public const int NODE_CC = 10;
        public const int NODE_PI = 11;
        public const int NODE_BSPLINE = 12;
        public const int NODE_OVERSPLINE = 13;

        // Constants
        public const int NO_SOURCE_INDEX = -1;	// Tells PSEG_InsertXxx not to record a hacurve source index
        public const int MAX_SEGMENT_AREAS = 500;	// Array size (per header) for storing segments during calculation
        public const int MAX_SEGMENT_X = 4;			// Array size for x-ref storage
        /// <summary>
        /// 16 is 2^4, the full range of the 4-bit segType field in POLYSEG_STATUS.
        /// </summary>
        public const int MAX_SEGMENT_TYPES = 16;	// Array size for segment type counting
        /// <summary>
        /// 7 is also the largest value the 3-bit nbreak field in POLYSEG_STATUS can hold.
        /// </summary>
        public const int MAX_NODE_NBREAK = 7;		// Maximum number of intermediates that uniquely define a pline seg
        /// <summary>
        /// Also fixes the inline ivalue array in POLYSEG_HEADER, so changing it changes the
        /// marshalled record size.
        /// </summary>
        public const int N_IVALUES_POLYSEG = 7;		// HEADER.ivalue has this many entries

        // Segment types - returned by PSEG_InsertXXX
        // Also used by PSEG_SetSegment and in UNI attributes
        // WARNING: Don't change these - it will cause backwards incompatibility for UNI attributes
        public const int SEGMENT_NULL = 0;
        public const int SEGMENT_POINT = 1;
        public const int SEGMENT_LINE = 2;
        public const int SEGMENT_ARC = 3;
        public const int SEGMENT_SPIRAL = 4;
        public const int SEGMENT_BSPLINE = 5;
        public const int SEGMENT_PARABOLA = 6;
        public const int SEGMENT_OVERSPLINE = 7;

        // Values for the emb_trans parameter of PSEG_TransPolyseg.
        public const int PS_TRANS_TRANSLATE = 1;
        public const int PS_TRANS_ROTATE = 2;
        public const int PS_TRANS_ALIGN = 3;

        // Job-specific SCS-specific horizontal constants
        public const int SCSCS_SPIRAL_COUNT = 3;
        public const int SCSCS_ARC_COUNT = 2;

        /// <summary>
        /// Polyseg Status class. Used to convert uint status to POLYSEG NodeStatus
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POLYSEG_STATUS
        {
            public UInt32 segType
            {
                get;
                private set;
            }
            public UInt32 LeftRight
            {
                get;
                private set;
            }
            public UInt32 visible
            {
                get;
                private set;
            }
            public UInt32 breakpoint
            {
                get;
                private set;
            }
            public UInt32 from_text
            {
                get;
                private set;
            }
            public UInt32 flag
            {
                get;
                private set;
            }
            public UInt32 hatype
            {
                get;
                private set;
            }
            public UInt32 dtype
            {
                get;
                private set;
            }
            public UInt32 vatype
            {
                get;
                private set;
            }
            public UInt32 nbreak
            {
                get;
                private set;
            }
            public UInt32 unused
            {
                get;
                private set;
            }
            /// <summary>
            /// Status initialization function
            /// </summary>
            /// <param name="status">uint status from POLYSEG_NODE.status</param>
            public void Init(UInt32 status)
            {
                // Fields are read from bit 0 upward in this order. The widths sum to 32
                // (4+2+1+1+1+1+5+5+5+3+4), so resizing or reordering one shifts every later field.
                // Example: status 0x25 gives segType 5 (bits 0–3) and LeftRight 2 (bits 4–5).
                int p = 0;

                segType = xref_read_status(status, ref p, 4);
                LeftRight = xref_read_status(status, ref p, 2);
                visible = xref_read_status(status, ref p, 1);
                breakpoint = xref_read_status(status, ref p, 1);
                from_text = xref_read_status(status, ref p, 1);
                flag = xref_read_status(status, ref p, 1);
                hatype = xref_read_status(status, ref p, 5);
                dtype = xref_read_status(status, ref p, 5);
                vatype = xref_read_status(status, ref p, 5);
                nbreak = xref_read_status(status, ref p, 3);
                unused = xref_read_status(status, ref p, 4);
            }


            /// <summary>
            /// Helper function to read status bit fields.
            /// </summary>
            private UInt32 xref_read_status(UInt32 status, ref int position, int width)
            {
                UInt32 value;
                int bit;

                // status is a by-value copy, so shifting it here leaves the caller's value
                // untouched. It is shifted right once per bit of position.
                for (bit = position; bit > 0; --bit)
                {
                    status >>= 1;
                }
                // 2^width - 1 keeps the low width bits; width 5 gives mask 31. Math.Pow works in
                // double, which is exact for widths this small.
                UInt32 mask = (UInt32)(Math.Pow(2, width) - 1);
                value = status & mask;
                // Advances the caller's cursor so the next field starts where this one ended.
                position += width;
                return value;
            }
        }
        
        /// <summary>
        /// POLYSEG_CURVE struct for node marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POLYSEG_CURVE
        {
            public DPT3D cp;
            public double r1;
            public double r2;
            public double lc;
            public int index;
            public int ptnum;
        }
        /// <summary>
        /// POLYSEG_NODE Struct for node marshalling
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POLYSEG_NODE
        {
            public int prev;
            public int next;
            public DPT3D point;
            public RECT2D minmax;
            public UInt32 status;
            public int index;
            public int ptnum;
            public double station;
            /// <summary>
            /// Copied as raw native addresses. The data they point to is not read into managed
            /// memory here.
            /// </summary>
            public IntPtr xref;
            public IntPtr curve;
            public IntPtr description;
        }
        /// <summary>
        /// POLYSEG HEADER struct for header marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POLYSEG_HEADER
        {
            public int first;
            public int last;
            public int current;
            public RECT2D minmax;
            public int n;
            /// <summary>
            /// Four 16-bit fields. Widening any of them to int would shift ivalue.
            /// </summary>
            public Int16 color;
            public Int16 ltype;
            public Int16 color_shade;
            public Int16 chord_def;
            /// <summary>
            /// SizeConst makes ivalue an inline block of N_IVALUES_POLYSEG ints inside the record
            /// rather than a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = N_IVALUES_POLYSEG)]
            public Int32[] ivalue;
        }
        /// <summary>
        /// POLYSEG_SEGMENT Struct for Segment Marshalling
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POLYSEG_SEGMENT
        {
            /* quickie crossref flags */
            public int chord_def;

            public int visible;
            public int segType;

            /* Left and right subtypes */
            public int lr;											/* nonspiral left/right */

            public int hatype;
            public int dtype;
            public int vatype;

            /* index of points in original header --- so we can pass back to database */
            public int index_pt1;
            public int index_cp;
            public int index_pt2;

            /* point numbers in original header --- so we can pass back to database */
            public int ptnum_pt1;
            public int ptnum_cp;
            public int ptnum_pt2;

            public int ncps;
            public DPT3D pt1;
            public DPT3D cp;
            public DPT3D pt2;

            /* points only for beginning and ending of a overspline segment*/
            public DPT3D cps1, cps2, cps3, cps4;

            /* Numeric values that are part of segment specification */
            public double r1;
            public double r2;
            public double lc;

            public double sta1;
            public double sta2;

            public int xref1;
            public int xref2;

            public RECT2D minmax;
        }
    }
}
