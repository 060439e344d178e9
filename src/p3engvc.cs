/*
 * Exposes the native p3engvc.dll engine to managed code. Most members are P/Invoke declarations
 * that return an Int32; inputs go in by value, and results come back through ref parameters or
 * byte buffers the caller owns. A few managed wrappers handle what the imports take as raw
 * pointers or bytes. AddPlineCurveCps and GetPlineCurveCps copy double arrays into and out of a
 * temporary unmanaged block around the polyline curve calls. NewPlineRecFromPoints passes a
 * tmPOINT array to TM_NewPlineRec the same way, and InsertPolysegPointText turns a string into
 * ASCII bytes for a private import. All the wrappers return the native Int32 unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Brimeto.Notelib;
using static Brimeto.SCS900.Data.ProData.P3EngVcAPIContants;

/// <summary>
/// Every member is static and the class has no fields, so calls carry no managed state between
/// them. No import sets CallingConvention or CharSet, so each uses the platform default. No string
/// reaches an import directly, only byte arrays, so the CharSet default has no effect on them.
/// </summary>
internal static class EngineInterop
{
    /// <summary>
    /// The argument is passed by reference, so the native side can write a value into the caller's
    /// variable. TM_ContextDestroy takes an argument of the same name by value.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_ContextCreate(ref Int32 tctxhndl);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_ContextDestroy(Int32 tctxhndl);

    /// <summary>
    /// A byte[] is blittable, so the marshaler pins the caller's array and passes its address. Any
    /// bytes the native side writes appear directly in that array. No length travels with it unless
    /// a separate size parameter is declared, as in TM_AddStringProjVar or TM_TmlGetString.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_ReadProject(byte[] name, ref Int32 mode);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_WriteProject(Int32 mode, byte[] pname, ref Int32 tsktype);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_CloseProject();

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetLayerIndex(byte[] layer, ref Int32 lay_ndx);

    /// <summary>
    /// Only the buffer is passed, with no size beside it, so the caller alone decides how many
    /// bytes are available.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetCurrentLayer(byte[] layer);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetCurrentLayer(byte[] layer);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetUnits(ref Int32 units);

    /// <summary>
    /// SizeConst = 7 declares each array as seven Int32 elements. Because Int32[] is blittable,
    /// both arrays are pinned and passed by address, so callers supply seven-element arrays.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetProjectUnits(
        ref Int32 H_V_units,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 7)] Int32[] displayunits,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 7)] Int32[] decimals);

    /// <summary>
    /// Same seven-element layout as TM_GetProjectUnits, but H_V_units goes in by value here instead
    /// of by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetProjectUnits(
        Int32 H_V_units,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 7)] Int32[] displayunits,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 7)] Int32[] decimals);

    /// <summary>
    /// Eight values come back by reference, a double first and seven Int32 after it.
    /// TM_SetCogoSettings takes the same eight values by value in the same order.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetCogoSettings(
        ref double grdpctradius,
        ref Int32 rl_radians,
        ref Int32 pl_Hradius,
        ref Int32 by_chord,
        ref Int32 cvradius,
        ref Int32 detec_sp,
        ref Int32 zero_tol,
        ref Int32 seg_pts);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetCogoSettings(
        double grdpctradius, Int32 rl_radians, Int32 pl_Hradius, Int32 by_chord,
	    Int32 cvradius, Int32 detec_sp, Int32 zero_tol, Int32 seg_pts);
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_AddIntProjVar(
        byte[] pVarName,
        Int32 pIntValue);

    /// <summary>
    /// The value goes in as raw bytes with its length in pStrSize, so the count is whatever the
    /// caller states, not something derived from the array.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_AddStringProjVar(
        byte[] pVarName,
        Int32 pStrSize,
        byte[] pStrValue);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetIntProjVar(
        byte[] pVarName,
        ref Int32 pFound,
        ref Int32 pValue);

    /// <summary>
    /// pStrBufferSize is passed beside pStrBuffer as its size. The found flag and the bytes both
    /// come back in storage the caller owns.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetStringProjVar(
        byte[] pVarName,
        Int32 pStrBufferSize,
        ref Int32 pFound,
        byte[] pStrBuffer);

    /// <summary>
    /// The Tml getters and putters pair by field number: each TM_TmlGetX fills ref parameters, and
    /// the matching TM_TmlPutX takes the same values by value. The string pair differs in its
    /// second argument, a length for the getter and a filler for the putter.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlGetInt(Int32 fldno, ref Int32 i);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlGetDbl(Int32 fldno, ref double x);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlGet4Dbl(Int32 fldno, ref double x, ref double y, ref double z, ref double sf);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlGetString(Int32 fldno, Int32 length, byte[] c);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlGetXYZ(Int32 fldno, ref double x, ref double y, ref double z);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlPutInt(Int32 fldno, Int32 i);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlPutDbl(Int32 fldno, double x);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlPut4Dbl(Int32 fldno, double x, double y, double z, double sf);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlPutString(Int32 fldno, Int32 filler, byte[] c);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_TmlPutXYZ(Int32 fldno, double x, double y, double z);
    
    /// <summary>
    /// The getter returns three counts by reference. The setter takes them by value, plus a fourth
    /// save argument.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetMaxObjects(ref Int32 points, ref Int32 u_points, ref Int32 l_points);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetMaxObjects(Int32 points, Int32 u_points, Int32 l_points, Int32 save);
    

    /// <summary>
    /// Both calls take factor by value first. The getter returns three doubles by reference that
    /// the setter accepts by value in the same order.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetConversionFactors(Int32 factor, ref double pttol, ref double areatol, ref double dirtol);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetConversionFactors(Int32 factor, double pttol, double areatol, double dirtol);
	
    /// <summary>
    /// FileNo is the only by-value argument; the nine others are all passed by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetRecInfo(Int32 FileNo, ref Int32 Type, ref Int32 Lay, ref Int32 Sit, ref Int32 RecNo, ref Int32 Rep, ref Int32 Allow, ref Int32 Group, ref Int32 Comp1, ref Int32 Comp2);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_ValidRec(Int32 FileNo, Int32 pos);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PutRecName(Int32 FileNo, Int32 pos, byte[] name);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_DeleteRecs(Int32 FileNo);
	
    /// <summary>
    /// The array travels as an IntPtr, so the marshaler passes the address untouched.
    /// AddPlineCurveCps below builds such a block from a double[].
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineAddCurveCp(Int32 FileNo, Int32 pos, Int32 numpts, IntPtr pArray);
	
    /// <summary>
    /// numpts goes by reference alongside the raw pointer. GetPlineCurveCps supplies the pointer
    /// and copies the block back into a managed array.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineGetCurveCp(Int32 FileNo, Int32 pos, ref Int32 numpts, IntPtr pArray);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineGetCp(Int32 FileNo, Int32 offset, ref double x, ref double y);
	
    /// <summary>
    /// Unlike the other polyline calls here, TM_PlineAddCp and TM_PlineMoveCp take no FileNo
    /// argument.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineAddCp(double x, double y, Int32 pos, Int32 allow);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineMoveCp(double x, double y, Int32 offset, Int32 allow);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineCpCount(Int32 FileNo, ref Int32 count);
	
    /// <summary>
    /// Header values come back by reference here and go in by value through TM_PlineSetHeader, in
    /// the same order after FileNo.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineGetHeader(Int32 FileNo, ref Int32 closed, ref double area, ref double direction);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PlineSetHeader(Int32 FileNo, Int32 closed, double area, double direction);
	
    /// <summary>
    /// Copies pArray into a new unmanaged block, calls TM_PlineAddCurveCp with its address, frees
    /// the block and returns the native result. numpts is forwarded as given and never checked
    /// against pArray.Length. A null pArray throws at the first Length read, before anything is
    /// allocated.
    /// </summary>
    public static Int32 AddPlineCurveCps(Int32 FileNo, Int32 pos, Int32 numpts, double[] pArray)
    {
        int i;
        Int32 res;
        IntPtr pArrayPtr;
        // 8 is the size of a double, so the block holds pArray.Length contiguous doubles; three
        // values take 24 bytes.
        pArrayPtr = Marshal.AllocHGlobal(8 * pArray.Length);
        for (i = 0; i < pArray.Length; i++)
        {
            // Assigning the double to Object boxes it, the form passed to Marshal.StructureToPtr
            // here.
            Object pt = pArray[i];
            // Each value goes at byte offset 8*i: for i = 0, 1 and 2 the writes land at bytes 0, 8
            // and 16.
            IntPtr element = pArrayPtr + 8 * i;
            // false means nothing already at the destination is released first; the block is
            // freshly allocated.
            Marshal.StructureToPtr(pt, element, false);
        }
        res = TM_PlineAddCurveCp(FileNo, pos, numpts, pArrayPtr);
        // The block is freed as soon as the call returns, so the native side must not keep the
        // pointer past this call.
        Marshal.FreeHGlobal(pArrayPtr);

        return res;
    }

    /// <summary>
    /// Allocates an unmanaged buffer sized to pArray, lets TM_PlineGetCurveCp fill it, copies the
    /// slots back into pArray, frees the buffer and returns the native result. The buffer's
    /// capacity comes only from pArray.Length, so the caller sizes pArray for what the native side
    /// may write.
    /// </summary>
    public static Int32 GetPlineCurveCps(Int32 FileNo, Int32 pos, ref Int32 numpts, double[] pArray)
    {
        int i;
        Int32 res;
        IntPtr pArrayPtr;
        pArrayPtr = Marshal.AllocHGlobal(8 * pArray.Length);
        res = TM_PlineGetCurveCp(FileNo, pos, ref numpts, pArrayPtr);
        // The copy covers all pArray.Length slots whatever count comes back in numpts. With a
        // four-element pArray, bytes 0 to 31 are read back as four doubles.
        for (i = 0; i < pArray.Length; i++)
        {
            IntPtr element = pArrayPtr + 8 * i;
            // PtrToStructure returns a boxed object, which the cast unboxes to double.
            pArray[i] = (double)Marshal.PtrToStructure(element, typeof(double));
        }
        // The copy and the free happen whatever res holds, and res is returned unchanged.
        Marshal.FreeHGlobal(pArrayPtr);

        return res;
    }

    /// <summary>
    /// Takes its points as a raw pointer. NewPlineRecFromPoints below builds that pointer from a
    /// tmPOINT array.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_NewPlineRec(Int32 FileNo, Int32 pos, Int32 numpts, IntPtr pArray, ref Int32 type);
	
    /// <summary>
    /// Pos is passed by reference, so it can carry a value back. The int parameters are the same
    /// 32-bit type as Int32.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_CreateXlineAtStation(double station, double x, double y, int lay, int sit, int allow, ref int Pos);
	
    /// <summary>
    /// Converts PointArray with NLStructArrayAccessor.ConvertStructArrayToIntPtr, passes the
    /// pointer to TM_NewPlineRec with type by reference, then frees it. Because Marshal.FreeHGlobal
    /// releases it, that helper's pointer must come from an HGlobal allocation. numpts is forwarded
    /// as given, independent of PointArray.Length.
    /// </summary>
    public static Int32 NewPlineRecFromPoints(Int32 FileNo, Int32 pos, Int32 numpts, tmPOINT[] PointArray, ref Int32 type)
	{
        Int32 res;
        IntPtr pArrayPtr;
        pArrayPtr = NLStructArrayAccessor.ConvertStructArrayToIntPtr(PointArray);
        res = TM_NewPlineRec(FileNo, pos, numpts, pArrayPtr, ref type);
        Marshal.FreeHGlobal(pArrayPtr);

        return res;
    }

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_CreateXlinesAtHalPts(double x, 
			double y, double angle, double comp, int lay, int sit, int alow);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetXSettings(ref double TubeRadius, 
			ref double WorkingRadius, ref double RendRadius, 
			ref double TubeStart, 
			ref double TubeEnd, ref Int32 TubeCoding);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetDtmInfo(Int32 allow, ref Int32 numVert, ref Int32 numFaces, ref Int32 numEdges);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_ComputeGradeVal(Int32 allow, double x, ref Int32 valid, ref double gradearea, ref double cellpoints);
	
    /// <summary>
    /// allow comes back by reference here. Most other polyseg calls take an allow by value, while
    /// TM_CopyPolyseg and TM_OffsetPolyseg return a second one by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_NewPolyseg(ref Int32 allow);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_ComputePolysegRec(Int32 allow, Int32 pos, double suggestedcomp, ref double newcomp, ref double compartlength, ref Int32 count);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_StationPolyseg(double compartlength, Int32 count, ref double r_station);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_DeletePolyseg(Int32 allow);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_OffsetPolyseg(Int32 allow, double offsetamount, ref Int32 osallow);
	
    /// <summary>
    /// pAllows is a blittable Int32 array pinned for the call. Count is passed separately and is
    /// not derived from the array.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_LinearizePolyseg(Int32[] pAllows, Int32 Count, Int32 SurfaceAllow);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PolysegToRec(Int32 allow, Int32 pos, Int32 h_type, Int32 v_type, Int32 lay, Int32 sit, Int32 h_rep, Int32 v_rep, Int32 h_allow, Int32 v_allow, Int32 polygon, ref Int32 last_pos);
	
    /// <summary>
    /// point is a tmPOINT3D passed by reference, so its fields go in and are written back after the
    /// call.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_LocateStationOnPolyseg(Int32 allow, double station, ref Int32 index, ref tmPOINT3D point, 
			ref double newstation, ref double newoffset, ref double grade);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PolysegHead(Int32 allow, ref Int32 count, ref Int32 h_poly);
	
    /// <summary>
    /// Twelve values come back by reference after the by-value allow.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_PolysegNode(Int32 allow, ref Int32 terminator, ref Int32 c_grade, ref Int32 s_grade,
		    ref Int32 c_elev, ref Int32 s_elev, ref Int32 ant, ref Int32 post, 
		    ref Int32 HorzAt, ref double newPostStation, ref double x, ref double y, ref double elevation);
	
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_CopyPolyseg(Int32 allow, ref Int32 allowout);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetHeaderPolyseg(Int32 allow, ref double Xoffset, 
        ref double Yoffset, ref double Zoffset, ref double Scale, ref double Rotation, 
        ref Int32 h_layer, ref Int32 h_sit, ref Int32 v_layer, ref Int32 v_sit, 
        ref Int32 h_alignmentAt, ref Int32 v_alignmentAt);
            
    /// <summary>
    /// level is a buffer the caller supplies, with no size argument beside it, so the caller sets
    /// its capacity.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetPointPolyseg(Int32 allow, Int32 recNo, Int32 posNo, 
        ref double newStation, ref double x, ref double y, 
        ref Int32 hTrueOverrun, ref Int32 vTrueOverrun, ref Int32 layno, ref Int32 sitloc,
        ref Int32 midstation, ref Int32 extra, byte[] level);
            
    /// <summary>
    /// Private, so within this class only InsertPolysegPointText reaches it; outside code passes
    /// level as a string through that wrapper.
    /// </summary>
    [DllImport("p3engvc.dll")]
    private static extern Int32 TM_InsertPointPolyseg(double station, double x, double y, 
        Int32 isverticalpt, Int32 hlayer, Int32 hsit, Int32 vlayer, Int32 vsit, Int32 hantpost,
        Int32 vantpost, Int32 hallow, byte[] level, ref Int32 hrecindex, ref Int32 vrecindex);

    public static Int32 InsertPolysegPointText(double station, double x, double y, 
        Int32 isverticalpt, Int32 hlayer, Int32 hsit, Int32 vlayer, Int32 vsit, Int32 hantpost,
        Int32 vantpost, Int32 hallow, string level, ref Int32 hrecindex, ref Int32 vrecindex)
    {
        // Encoding.ASCII turns each character outside 7-bit ASCII into a question mark and adds no
        // terminating zero byte. A null level throws ArgumentNullException before the native call.
        byte[] lv = System.Text.Encoding.ASCII.GetBytes(level);

        // Every argument other than level passes through unchanged, and the native result is
        // returned as is.
        return TM_InsertPointPolyseg(station, x, y, isverticalpt, hlayer, hsit, vlayer, vsit, hantpost,vantpost, hallow, lv, ref hrecindex, ref vrecindex);
    }
            
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetHalIndex(byte[] hal_name, ref Int32 hal_ndx);

    /// <summary>
    /// description is written into the caller's byte array, alongside four values by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetHal(Int32 hal_ndx, ref double max_station, ref Int32 alignment_rec, 
        ref Int32 profile_rec, ref Int32 offset_rec, byte[] description);
    
    /// <summary>
    /// No string conversion exists here for these names, so callers encode them into byte arrays
    /// themselves.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SaveHal(double max_station, Int32 lay_ndx, byte[] name, ref Int32 a_ndx, ref Int32 r_ndx);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_EditHal(double new_station, Int32 lay_ndx, Int32 hal_ndx, byte[] name, ref Int32 r_ndx);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_LengthToStationHal(double length, Int32 pline_rec, ref double station, ref Int32 pos);
    
    /// <summary>
    /// display_short_station goes in as a plain Int32 by value, and length comes back by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_StationToLengthHal(double station, Int32 pline_rec, 
        Int32 display_short_station, ref double length);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_LocatePointPolysegHal(double x, double y, Int32 polyseg, 
        ref double new_station, ref double offset, ref Int32 grade);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetValIndex(byte[] name, ref Int32 val_index);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetVal(Int32 v_ndx, ref Int32 range_rec, ref Int32 site_rec, byte[] name);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SaveVal(Int32 lay_ndx, byte[] name, ref Int32 v_ndx, ref Int32 r_ndx);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_EditVal(Int32 v_ndx, Int32 lay_ndx, byte[] name, ref Int32 r_ndx);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetNumberEquations(Int32 allow, ref Int32 count);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetStationEquation(Int32 allow, Int32 index, ref double back, ref double ahead, ref Int32 reflag);
    
    /// <summary>
    /// Eleven values by reference and a level buffer follow the three by-value inputs.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetShape(Int32 allow, Int32 recNo, Int32 posNo, ref double depth, 
        ref Int32 rec_type, ref Int32 layno, ref Int32 sitloc, ref Int32 reptype, ref Int32 allow_val, 
        ref Int32 ref_val, ref Int32 ref_count, ref Int32 pnt_count, ref Int32 panel, 
        ref Int32 prevs, byte[] level);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetShapeHeader(Int32 allow, Int32 recNo, ref double Depth, 
        ref Int32 hor_alignmentAt, ref Int32 v_alignmentAt, ref Int32 Roadway, ref Int32 Surface, 
        ref Int32 Template, ref Int32 Layer, ref Int32 Site, ref Int32 IsCalculated, 
        ref Int32 EngrHeaderPosNdx, ref Int32 InsideBegTransCnt, ref Int32 OutsideBegTransCnt, 
        ref Int32 InsideEndTransCnt, ref Int32 OutsideEndTransCnt, byte[] level);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetCurrPoly(Int32 allow, Int32 posndx);
    
    /// <summary>
    /// surface, roadway and posNo come back by reference as int. TM_GetXDesign then takes values
    /// with those names by value.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_FindXsection(double station, Int32 polyseg, Int32 posndx, 
        ref double depth, ref double offset, ref int surface, ref int roadway, ref int posNo);    
    
	/// <summary>
	/// pName is a raw IntPtr, so the marshaler passes the address as given and never allocates or
	/// frees memory behind it.
	/// </summary>
	[DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetXDesign(double station, Int32 polyseg, Int32 surface, 
        Int32 roadway, Int32 posNo, ref double depth, ref double current, 
        ref double offset, ref double hshift, ref Int32 hrecno, ref Int32 hposno, 
        ref Int32 htrue, ref Int32 hlayer, ref Int32 hsite, ref Int32 vrecno, 
        ref Int32 vposno, ref Int32 vtrue, ref Int32 vlayer, ref Int32 vsite, ref Int32 endtransition, 
        ref Int32 extra, IntPtr pName);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_DeleteXsection(double station, Int32 allow, Int32 choice, Int32 inposno);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_NumberXsections(ref Int32 numStations);
        
    /// <summary>
    /// posNo comes back by reference here. TM_GetSitIndexXdesign, TM_SetCurrXsection and
    /// TM_FreeXsection take a posNo by value.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_OpenXsections(Int32 polyseg, Int32 roadway, ref Int32 posNo);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_CloseXsections();
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetSitIndexXdesign(Int32 posNo, Int32 recNo, Int32 surface,
        ref Int32 alignment_layer, ref Int32 alignment_site, ref Int32 profile_layer,
        ref Int32 profile_site, ref Int32 cross_layer, ref Int32 cross_site);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_InitXsection(ref Int32 posNo);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SetCurrXsection(Int32 posNo, Int32 IRecNdx, Int32 sIRecNdx);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_FreeXsection(Int32 posNo);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_LocateStationRoadway(double station, Int32 allow, Int32 roadway, Int32 sbo, ref double width, ref Int32 @delete);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetNumberRoad(ref Int32 count);
    
    /// <summary>
    /// name and hal are two separate caller buffers with no sizes passed. The five remaining values
    /// come back by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetRoad(Int32 val_index, byte[] name, byte[] hal, ref Int32 polyseg, 
        ref Int32 antpos, ref Int32 postpos, ref Int32 alignment_val, 
        ref Int32 profile_val);
    
    /// <summary>
    /// TM_SaveRoad returns both indices by reference. TM_EditRoad takes values of the same names by
    /// value, with the same two byte-array names.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SaveRoad(byte[] name, byte[] hal, Int32 sbo, ref Int32 r_ndx, ref Int32 v_ndx);

    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_EditRoad(Int32 v_ndx, Int32 r_ndx, byte[] name, byte[] hal);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetRoadway(Int32 roadway, Int32 count, ref Int32 recNo, 
        ref Int32 posNo, ref Int32 layer, ref Int32 site, ref Int32 sbo, byte[] name);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_SaveRoadway(Int32 r_ndx, Int32 v_ndx, Int32 lay_ndx, Int32 sit_ndx, byte[] name, ref Int32 P_rec);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetNumberSurfaces(Int32 polyseg, ref Int32 count);
    
    /// <summary>
    /// count is passed by value here, while TM_GetNumberSurfaces returns a count by reference.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetSurface(Int32 polyseg, Int32 count, ref Int32 range_id, 
        ref Int32 slope_rec, ref Int32 width_rec, ref Int32 layer, ref Int32 site, byte[] name);
    
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetHeaderTemplate(Int32 posNo, Int32 recNo, Int32 layno, 
        Int32 sitloc, ref double midpos, ref Int32 lay_ndx, ref Int32 sit_ndx, ref Int32 digits, 
        byte[] name);
        
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_FindTemplate(double station, Int32 polyseg, Int32 posNo, 
        Int32 roadway, Int32 surface, Int32 pos_only, ref Int32 left, ref Int32 right);
    
    /// <summary>
    /// Six by-value inputs are followed by twenty values by reference: three doubles, then
    /// seventeen Int32.
    /// </summary>
    [DllImport("p3engvc.dll")]
    public static extern Int32 TM_GetShapeinTemplate(Int32 posNo, Int32 recNo, Int32 layno, 
        Int32 sitloc, Int32 area_handle, Int32 area_index, ref double post_position, 
        ref double post_elev, ref double slope, ref Int32 slope_type, ref Int32 new_segment, 
        ref Int32 roadside_design, ref Int32 roadside_slope, ref Int32 roadside_dist, 
        ref Int32 guardrail_at, ref Int32 addwidth, ref Int32 mslope_at, ref Int32 barrlayer, 
        ref Int32 barrsite, ref Int32 barrrec, ref Int32 roadlay, ref Int32 roadsit, ref Int32 roadrec,
        ref Int32 extra1, ref Int32 extra2, ref Int32 extra3);
}
