/*
 * Declares the value structs, numeric constants and error codes used alongside four functions
 * exported from GeoDLL.dll. GeoAPI's structs are passed by reference into those functions, so each
 * struct's field order is the memory layout the native side reads and writes. P3EngVcAPIContants,
 * RD_TIESHAPE and TMErrors hold only fixed numbers, with no behaviour of their own. No managed
 * state is kept; each GeoAPI call goes straight to the DLL.
 */
namespace Brimeto.SCS900.Data.ProData {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The DLL is found by name at the first call. If GeoDLL.dll is missing, the failure shows up
    /// then as DllNotFoundException, not when the program starts.
    /// </summary>
    public static class GeoAPI {
        
        /// <summary>
        /// C# structs default to sequential layout, so x and then y form two adjacent doubles.
        /// Reordering, adding or removing fields changes what the native side receives.
        /// </summary>
        public struct DPT2D {
            
            public double x;
            
            public double y;
        }
        
        /// <summary>
        /// Follows the same layout rule as DPT2D, with z placed after y.
        /// </summary>
        public struct DPT3D {
            
            public double x;
            
            public double y;
            
            public double z;
        }
        
        /// <summary>
        /// Fields are stored in the order x1, y1, x2, y2. Nothing here enforces x1 &lt;= x2 or y1
        /// &lt;= y2.
        /// </summary>
        public struct RECT2D {
            
            public double x1;
            
            public double y1;
            
            public double x2;
            
            public double y2;
        }
        
        /// <summary>
        /// Unlike RECT2D, all four x values come before all four y values. Each x and its matching
        /// y are therefore four fields apart, and filling the struct as interleaved x,y pairs would
        /// put values in the wrong slots.
        /// </summary>
        public struct RECT4 {
            
            public double x1;
            
            public double x2;
            
            public double x3;
            
            public double x4;
            
            public double y1;
            
            public double y2;
            
            public double y3;
            
            public double y4;
        }
        
        /// <summary>
        /// Holds four coefficients in the order A, B, C, D. Nothing normalises or checks them.
        /// </summary>
        public struct PLANE {
            
            public double CoefficientA;
            
            public double CoefficientB;
            
            public double CoefficientC;
            
            public double CoefficientD;
        }
        
        /// <summary>
        /// Nests three DPT2D values, so it marshals as six consecutive doubles: o.x, o.y, e1.x,
        /// e1.y, e2.x, e2.y.
        /// </summary>
        public struct PARABOLA {
            
            public Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D o;
            
            public Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D e1;
            
            public Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D e2;
        }
        
        /// <summary>
        /// Holds twelve doubles in two sets of six. Within each set the three x coefficients come
        /// before the three y coefficients, and set 1 comes before set 2.
        /// </summary>
        public struct OVERSPLINE_PARAS {
            
            public double ax1;
            
            public double bx1;
            
            public double cx1;
            
            public double ay1;
            
            public double by1;
            
            public double cy1;
            
            public double ax2;
            
            public double bx2;
            
            public double cx2;
            
            public double ay2;
            
            public double by2;
            
            public double cy2;
        }
        
        /// <summary>
        /// No CallingConvention is given on any import here, so each one uses the default Winapi
        /// convention. The three points are passed by reference, which gives the native code their
        /// addresses and lets it write into them. lr is an int passed by value.
        /// </summary>
        [DllImport("GeoDLL.dll")]
        public static extern double GEO_AngleOfArc(int lr, ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D bc, ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D rp, ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D ec);

        /// <summary>
        /// Both points are passed by ref only so that addresses are sent. The distance comes back
        /// directly as the double result.
        /// </summary>
        [DllImport("GeoDLL.dll")]
        public static extern double GEO_DistanceLine(ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D pt1, ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D pt2);

        /// <summary>
        /// az and dist are by-ref doubles, so any change the native side makes to them is visible
        /// to the caller afterwards. The result arrives as a raw IntPtr that the managed side has
        /// to interpret itself.
        /// </summary>
        [DllImport("GeoDLL.dll")]
        public static extern System.IntPtr GEO_TraversePolar(ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D pt1, ref double az, ref double dist, ref Brimeto.SCS900.Data.ProData.GeoAPI.DPT2D pt2);

        /// <summary>
        /// The first four doubles are passed by value. The seven ref doubles give the native side
        /// addresses to write into, so callers must pass variables.
        /// </summary>
        [DllImport("GeoDLL.dll")]
        public static extern System.IntPtr GEO_ParametersOfSpiral(double chord_def, double r1, double r2, double ls, ref double theta_s, ref double xts, ref double yts, ref double ts1, ref double ts2, ref double p, ref double k);
    }
    
    
    /// <summary>
    /// tmPOINT and tmPOINT3D have the same field layout as DPT2D and DPT3D. They are still distinct
    /// types, so values must be copied field by field between them.
    /// </summary>
    public static class P3EngVcAPIContants {

        public struct tmPOINT {
            
            public double x;
            
            public double y;
        }

        public struct tmPOINT3D {
            
            public double x;
            
            public double y;
            
            public double z;
        }
        
        /// <summary>
        /// LEFT_HALF and RIGHT_HALF use 0 and 1, while LEFT_SIDE and RIGHT_SIDE below use -1 and 1.
        /// The two sets cannot be swapped for each other.
        /// </summary>
        public const int LEFT_HALF = 0;
        
        public const int RIGHT_HALF = 1;
        
        /// <summary>
        /// FALSE and TRUE are ints, so they compare against int results, not against C# bool.
        /// </summary>
        public const int FALSE = 0;
        
        public const int TRUE = 1;
        
        public const int P3_MAX_PATH = 256;
        
        public const int UNITS_FEET = 0;
        
        public const int UNITS_METER = 1;
        
        public const int UNITS_USER = 2;
        
        public const int NA_MODE = 1;
        
        public const int SA_MODE = 2;
        
        public const int MAX_CP_ATTR = 7;
        
        public const int MAX_CP_PTS = 102;
        
        public const int MAX_ENAME = 81;
        
        public const int MAX_LNAME = 17;
        
        public const int LT_SOLID = 0;
        
        public const int VIEW_PLAN = 0;
        
        public const int VIEW_PROFILE = 1;
        
        public const int VIEW_SHEET = 2;
        
        public const int VIEW_XSECT = 3;
        
        public const int VIEW_SUPER = 4;
        
        /// <summary>
        /// VIEW__4 has the same value as VIEW_SUPER. A switch statement therefore cannot have a
        /// separate case for each of them.
        /// </summary>
        public const int VIEW__4 = 4;
        
        public const int VIEW__5 = 5;
        
        public const int VIEW__6 = 6;
        
        public const int VIEW__7 = 7;
        
        /// <summary>
        /// Z_LOW and Z_2D share the value -9.99e29, which is also what TpUnitsApi.MetersToTpUnits
        /// returns for a missing input. Z_MIN and Z_MAX are far smaller in magnitude.
        /// </summary>
        public const double Z_LOW = -9.99e29;
        
        public const double Z_MIN = -9.99e7;
        
        public const double Z_2D = -9.99e29;
        
        public const double Z_MAX = 9.99e8;
        
        /// <summary>
        /// OUT/ON/IN_SIDE, LEFT/NO/RIGHT_SIDE and BACK/FRONT_SIDE all follow a sign convention of
        /// negative, zero and positive.
        /// </summary>
        public const int OUT_SIDE = -1;
        
        public const int ON_SIDE = 0;
        
        public const int IN_SIDE = 1;
        
        public const int LEFT_SIDE = -1;
        
        public const int NO_SIDE = 0;
        
        public const int RIGHT_SIDE = 1;
        
        public const int BACK_SIDE = -1;
        
        public const int FRONT_SIDE = 1;
        
        public const int TM_PLINE = 3;
        
        /// <summary>
        /// The CP_ codes are not contiguous: 2 and 7 through 10 have no name here.
        /// </summary>
        public const int CP_PT = 1;
        
        public const int CP_VCURVE = 3;
        
        public const int CP_SPLINE = 4;
        
        public const int CP_ARC = 5;
        
        public const int CP_OVERSPLINE = 6;
        
        public const int CP_SPIRAL = 11;
        
        public const int CP_SPIRAL2 = 12;
        
        public const int CP_ARC2 = 13;
        
        public const int CP_ARC3 = 14;
        
        public const int MAX_ROAD_NAME = 17;
        
        public const int MAX_ROAD_DESC = 81;
        
        /// <summary>
        /// The FIND_ values are 1, 2, 4 and 5, with no 3, so compare against the named constants
        /// rather than using ranges.
        /// </summary>
        public const int FIND_LE = 1;
        
        public const int FIND_EQ = 2;
        
        public const int FIND_GE = 4;
        
        public const int FIND_GT = 5;
        
        public const int CUT_FILL_USE = 0;
        
        public const int CUT_USE = 1;
        
        public const int FILL_USE = 2;
        
        public const int MATERIAL_USE = 3;
        
        /// <summary>
        /// SHOWALLPOLYS is 0xFFFFFFFF, with every bit of a uint set. It is the only unsigned
        /// constant in this class.
        /// </summary>
        public const uint SHOWALLPOLYS = 4294967295;
        
        public const int FMT_HA_DR = 22;
    }
    
    
    /// <summary>
    /// SHAPE_NONE is -1, so a zero-initialised RD_TIESHAPE reads as SHAPE_SINGLE, not SHAPE_NONE.
    /// This includes default(RD_TIESHAPE) and a new array element.
    /// </summary>
    public enum RD_TIESHAPE {
        
        SHAPE_NONE = -1,
        
        SHAPE_SINGLE = 0,
        
        SHAPE_CONDITIONAL = 1,
        
        SHAPE_MATERIAL = 2,
        
        SHAPE_MULTISEG = 3,
    }
    
    
    /// <summary>
    /// The codes are grouped by numeric range. TCADD_ERR and TCADD_IERR names fall below 300 and
    /// TCADD_WARN names use 500–506. Pipe codes use 600–610, hydro codes 650–658, DWG/DXF codes
    /// 700–708, DGN and block export 800–801, and roads plus one layer code 1100–1144. Declaration
    /// order is not strictly ascending: 19 comes before 18, and 100 comes before 98.
    /// </summary>
    public static class TMErrors {
        
        public const int TCADD_ERR_NOMEM = 1;
        
        public const int TCADD_ERR_MAXREC_OVFL = 2;
        
        public const int TCADD_ERR_LAYER_LESS3 = 3;
        
        public const int TCADD_ERR_PTNUM_RANGE = 4;
        
        public const int TCADD_ERR_PTNUM_DUP = 5;
        
        public const int TCADD_ERR_CANCEL = 6;
        
        public const int TCADD_ERR_NOPT = 7;
        
        public const int TCADD_ERR_NODTM = 8;
        
        public const int TCADD_ERR_NOFILE = 9;
        
        public const int TCADD_ERR_FOPEN = 10;
        
        public const int TCADD_ERR_FWRITE = 11;
        
        public const int TCADD_ERR_FREAD = 12;
        
        public const int TCADD_ERR_FCREATE = 14;
        
        public const int TCADD_ERR_DTM_EXTEND = 15;
        
        public const int TCADD_ERR_DISKFULL = 19;
        
        public const int TCADD_ERR_NOSET = 18;
        
        /// <summary>
        /// Several TCADD_IERR codes sit 100 above a TCADD_ERR code (134/34, 201/101, 202/102,
        /// 247/147). This one is 180 against 18, so no single offset maps one family onto the
        /// other.
        /// </summary>
        public const int TCADD_IERR_NOSET = 180;
        
        public const int TCADD_ERR_BADSLOPE = 20;
        
        public const int TCADD_ERR_LAYER_OVFL = 21;
        
        public const int TCADD_ERR_NOLAYER = 22;
        
        public const int TCADD_ERR_BADELEV = 24;
        
        public const int TCADD_ERR_PT_OVFL = 28;
        
        public const int TCADD_ERR_ELEV_OVFL = 29;
        
        public const int TCADD_ERR_NO_INT = 34;
        
        public const int TCADD_IERR_NO_INT = 134;
        
        public const int TCADD_ERR_OUTSIDE_DTM = 36;
        
        public const int TCADD_IERR_BAD_DESIGN_P1 = 136;
        
        public const int TCADD_IERR_BAD_DESIGN_P2 = 236;
        
        public const int TCADD_ERR_NOT_SAME_VIEW = 37;
        
        public const int TCADD_ERR_INVALID_ENTRY = 74;
        
        public const int TCADD_ERR_VERTANGMODE_INVALID = 75;
        
        public const int TCADD_ERR_FUTURE_IMPLEMENT = 84;
        
        public const int TCADD_ERR_OFF_DTM = 100;
        
        public const int TCADD_ERR_FONT_TOOMANY = 98;
        
        public const int TCADD_ERR_FONT_NOTFOUND = 99;
        
        public const int TCADD_ERR_INVALID_FONT = 101;
        
        public const int TCADD_IERR_INVALID_FONT = 201;
        
        public const int TCADD_ERR_FONT_FOPEN = 102;
        
        public const int TCADD_IERR_FONT_FOPEN = 202;
        
        public const int TCADD_ERR_FONT_EOF = 103;
        
        public const int TCADD_ERR_FONT_NOMEM = 104;
        
        public const int TCADD_ERR_FONT_EOF2 = 105;
        
        public const int TCADD_ERR_FONT_NO_CMD = 106;
        
        public const int TCADD_ERR_FONT_STACK_OVFL = 107;
        
        public const int TCADD_ERR_FONT_STACK_UNFL = 108;
        
        public const int TCADD_ERR_FONT_NOT_DEFINED = 109;
        
        public const int TCADD_ERR_PT_NOT_PERP_TO_ALMNT = 132;
        
        public const int TCADD_ERR_NO_LINETYPE = 143;
        
        public const int TCADD_ERR_NO_LINK_LAYER = 147;
        
        public const int TCADD_IERR_NO_LINK_LAYER = 247;
        
        public const int TCADD_ERR_STA_OFF_HAL = 148;
        
        public const int TCADD_ERR_CANNOT_DEL_LAYER = 149;
        
        public const int TCADD_ERR_LAYER_HAS_OBJECTS = 150;
        
        public const int TCADD_ERR_SET_UNEQUAL_LEGS = 155;
        
        public const int TCADD_ERR_INVALID_CURVE = 157;
        
        public const int TCADD_ERR_DUP_LTYPE_MATCH = 158;
        
        public const int TCADD_ERR_BADFORMAT = 159;
        
        public const int TCADD_ERR_LOCKED_LAYER = 160;
        
        public const int TCADD_ERR_BAD_NKA = 161;
        
        public const int TCADD_ERR_PNT_USED_BY_RAW = 162;
        
        public const int TCADD_WARN_GRID_DENSE = 500;
        
        public const int TCADD_WARN_DYNA_NOCLS = 501;
        
        public const int TCADD_WARN_BLK_NOTFND = 502;
        
        public const int TCADD_WARN_TEXT_NOTFND = 503;
        
        public const int TCADD_WARN_RESTATIONPROFILE = 504;
        
        public const int TCADD_WARN_AUTOSAVE = 505;
        
        public const int TCADD_WARN_NOAUTOSAVE = 506;
        
        public const int TMERR_PIPE_NOPIPESFOUND = 600;
        
        public const int TMERR_PIPE_NOMANHOLESFOUND = 601;
        
        public const int TMERR_PIPE_SETNOTBRANCH = 602;
        
        public const int TMERR_PIPE_BNOFLOW = 603;
        
        public const int TMERR_PIPE_BBADSHAPE = 604;
        
        public const int TMERR_PIPE_PTNOTPIPENODE = 605;
        
        public const int TMERR_PIPE_BADMAN = 606;
        
        public const int TMERR_PIPE_BADLEN = 607;
        
        public const int TMERR_PIPE_BADFLOOR = 608;
        
        public const int TMERR_PIPE_COMPTERR = 609;
        
        public const int TMERR_PIPE_CIRCNETWK = 610;
        
        public const int TMERR_HYDRO_READ = 650;
        
        public const int TMERR_HYDRO_PREDEVCN = 651;
        
        public const int TMERR_HYDRO_BYPASSCN = 652;
        
        public const int TMERR_HYDRO_DEVCN = 653;
        
        public const int TMERR_HYDRO_TIMES = 654;
        
        public const int TMERR_HYDRO_INC = 655;
        
        public const int TMERR_HYDRO_TC_PREDEV = 656;
        
        public const int TMERR_HYDRO_TC_BYPASS = 657;
        
        public const int TMERR_HYDRO_TC_DEV = 658;
        
        public const int TMERR_DXFDWG_ERROR = 700;
        
        public const int TMERR_DWGWRITE_FINISHED = 701;
        
        public const int TMERR_DWGFILESAVED = 702;
        
        public const int TMERR_DWG_CLEANUP = 703;
        
        public const int TMERR_DWGMEMERROR = 704;
        
        public const int TMERR_DWGFILEREADERROR = 705;
        
        public const int TMERR_DWGREAD_CONVERTENTITIES = 706;
        
        public const int TMERR_DWGREADFILE = 707;
        
        public const int TMERR_DWGWRITE_CONVERTENTITIES = 708;
        
        public const int TMERR_DGNUNABLETOFINDDLL = 800;
        
        public const int TMERR_UNABLE_TO_EXPORT_BLOCK = 801;
        
        public const int TMERR_ROADS_NOADDSIT = 1100;
        
        public const int TMERR_ROADS_IMPORTWRONGFILETYPE = 1101;
        
        public const int TMERR_ROADS_IMPORTINVALIDVERSION = 1102;
        
        public const int TMERR_ROADS_IMPORTBADSHAPE = 1103;
        
        public const int TMERR_ROADS_IMPORTBADXPTS = 1104;
        
        public const int TMERR_ROADS_EXPORTBADTEMPLATE = 1105;
        
        public const int TMERR_ROADS_IMPORTTEMPLATE = 1106;
        
        public const int TMERR_ROADS_NOTEMPLATE = 1107;
        
        public const int TMERR_ROADS_DESIGNOFF = 1108;
        
        public const int TMERR_ROADS_NOXLINES = 1109;
        
        public const int TMERR_ROADS_HAL_TRANS_NO_X = 1110;
        
        public const int TMERR_ROADS_HAL_TRANS_VSLOPE = 1111;
        
        public const int TMERR_ROADS_HAL_RWAY_NO_X = 1112;
        
        public const int TMERR_ROADS_VAL_TRANS_HSLOPE = 1113;
        
        public const int TMERR_ROADS_VAL_TRANS_NO_STA = 1114;
        
        public const int TMERR_ROADS_VAL_RWAY_NO_STA = 1115;
        
        public const int TMERR_ROADS_GROUPCHANGE = 1116;
        
        public const int TMERR_ROADS_SHAPECHANGE = 1117;
        
        public const int TMERR_ROADS_BEGSTAINGAP = 1118;
        
        public const int TMERR_ROADS_BEGSTAINOVERLAP = 1119;
        
        public const int TMERR_ROADS_CUT_SHAPE_NO_GROUND = 1120;
        
        public const int TMERR_ROADS_FILL_SHAPE_NO_GROUND = 1121;
        
        public const int TMERR_ROADS_VAL_TRANS_ERROR = 1122;
        
        public const int TMERR_ROADS_SUB_TRANS_NO_X = 1123;
        
        public const int TMERR_ROADS_SLOPE_TRANS_ERROR = 1124;
        
        public const int TMERR_ROADS_VAL_TRANS_NO_GRND = 1125;
        
        public const int TMERR_ROADS_HAL_VAL_TRANS_NO_GRND = 1126;
        
        public const int TMERR_ROADS_ROW_TRANS_NO_X = 1127;
        
        public const int TMERR_ROADS_ROW_TRANS_NO_GRND = 1128;
        
        public const int TMERR_ROADS_NO_SURF_FOR_TIE = 1129;
        
        public const int TMERR_ROADS_CLOSED_TIE_NOT_SUPPORT = 1130;
        
        public const int TMERR_ROADS_TIE_NO_X_SURFACE = 1131;
        
        public const int TMERR_ROADS_NO_SURFACE_CLOSE_TIE = 1132;
        
        public const int TMERR_ROADS_HAL_NO_X = 1133;
        
        public const int TMERR_ROADS_VAL_NO_STA = 1134;
        
        public const int TMERR_ROADS_GRND_NOT_PRESENT = 1135;
        
        public const int TMERR_ROADS_DESIGN_NOT_PRESENT = 1136;
        
        public const int TMERR_ROADS_GRND_NOT_PRESENT_CLIP_CF = 1137;
        
        public const int TMERR_ROADS_SHAPE_WRONG_SIDE = 1138;
        
        public const int TMERR_LAYER_USED_BY_ROADS = 1139;
        
        public const int TMERR_ROADS_SURFACE_HAS_OVERHANG = 1140;
        
        public const int TMERR_ROADS_TRANS_PT_IS_1 = 1141;
        
        public const int TMERR_ROADS_TRANS_CP_IS_1 = 1142;
        
        public const int TMERR_ROADS_XLOCK_TRANS_ERROR = 1143;
        
        public const int TMERR_ROADS_YLOCK_TRANS_ERROR = 1144;
    }
}
