using System;
using System.Runtime.InteropServices;
using Brimeto.SCS900.Data.ProData;
using static Brimeto.SCS900.Data.ProData.GeoAPI;
using Brimeto.Notelib;

/// <summary>
/// The managed names differ from the exports; EntryPoint binds each method to its PSEG_ function. A
/// C# name can change, but the EntryPoint string must match the export exactly.
/// </summary>
internal static class PolySegNative
{
    [DllImport("PolySeg.dll", EntryPoint = "PSEG_AzimuthRateOfPolyseg")]
    public static extern int AzimuthRateOfPolyseg(int p0, int p1, int p2, ref double p3, ref double p4, ref double p5);
    [DllImport("PolySeg.dll", EntryPoint = "PSEG_GetSegmentPolyseg")]
    public static extern int GetSegmentPolyseg(int p0, int p1, IntPtr p2);
    [DllImport("PolySeg.dll", EntryPoint = "PSEG_InsertNodePolyseg")]
    public static extern int InsertNodePolyseg(int p0, int p1, int p2, ref DPT3D p3, ref int p4);
    [DllImport("PolySeg.dll", EntryPoint = "PSEG_InsertPointPolyseg")]
    public static extern IntPtr InsertPointPolyseg(int p0, int p1, ref DPT3D p2, int p3, int p4, int p5, int p6, int p7, IntPtr p8, ref int p9);
    [DllImport("PolySeg.dll", EntryPoint = "PSEG_FormSegmentPolyseg")]
    public static extern IntPtr FormSegmentPolyseg(int p0, int p1, int p2, int p3, int p4, ref DPT3D p5, ref double p6, ref double p7, ref double p8, ref int p9);
    [DllImport("PolySeg.dll", EntryPoint = "PSEG_InsertArcPolyseg")]
    public static extern IntPtr InsertArcPolyseg(int p0, int p1, int p2, ref DPT3D p3, ref DPT3D p4, int p5, int p6, int p7, int p8, int p9, int p10, IntPtr p11, ref int p12);

    /// <summary>
    /// PSEG_InsertPointPolyseg wrapper
    /// </summary>
    /// <param name="header">into which to insert</param>
    /// <param name="chord_def">activity status</param>
    /// <param name="pt">point definition</param>
    /// <param name="segtype">segment type</param>
    /// <param name="side">side indicator</param>
    /// <param name="curve_index">curve index (which curve definition)</param>
    /// <param name="o_ht_index">index of original hacurve that generated node (or -1)</param>
    /// <param name="ptnum">point number</param>
    /// <param name="xref">X-ref information</param>
    /// <param name="err">error code</param>
    /// <returns>POLYSEG_NODE or null</returns>
    public static PolysegAPIConstants.POLYSEG_NODE InsertPointNode(int header, int chord_def,
        ref DPT3D pt, int segtype, int side, int curve_index, int o_ht_index, int ptnum, string xref, ref int err)
    {
        // The xref text is copied into an ANSI buffer on the local heap and freed right after the
        // call, so native code must not keep that pointer.
        IntPtr ptr_xref = NLUtilities.StringToHLocalAnsi(xref);
        IntPtr d = InsertPointPolyseg(header, chord_def, ref pt, segtype, side, curve_index, o_ht_index, ptnum,
                     ptr_xref, ref err);
        NLUtilities.ReleaseHLocal(ptr_xref);

        // A zero pointer means no node was created; err holds the native error code.
        if (d == IntPtr.Zero) return null;
        PolysegAPIConstants.POLYSEG_NODE node = new PolysegAPIConstants.POLYSEG_NODE();
        // PtrToStructure copies the record into a new managed object. Later native changes to the
        // node are not seen through it, while its IntPtr fields still refer to native memory.
        Marshal.PtrToStructure(d, node);
        return node;
    }
    /// <summary>
    /// PSEG_InsertArcPolyseg wrapper.
    /// </summary>
    /// <param name="header">polyseg header to insert onto</param>
    /// <param name="chord_def">activity status</param>
    /// <param name="option">value passed through as the third native argument</param>
    /// <param name="point_bc">start point of ARC</param>
    /// <param name="point_ec">end point of ARC</param>
    /// <param name="direction">turn direction</param>
    /// <param name="curve_index">index of the curve information that created this node</param>
    /// <param name="o_ht_index">index into the hacurve array of original point number</param>
    /// <param name="bc_ptnum">point number of source point of beginning of ARC</param>
    /// <param name="pi_ptnum">point number of source point of pi of an ARC</param>
    /// <param name="ec_ptnum">point number of source point of end of ARC</param>
    /// <param name="xref">xref information of the ARC</param>
    /// <param name="err">error code</param>
    /// <returns>POLYSEG_NODE of new node or NULL</returns>
    public static PolysegAPIConstants.POLYSEG_NODE InsertArcNode(int header, int chord_def, int option,
        ref DPT3D point_bc, ref DPT3D point_ec, int direction, int curve_index, int o_ht_index,
        int bc_ptnum, int pi_ptnum, int ec_ptnum, string xref, ref int err)
    {
        IntPtr ptrxref = NLUtilities.StringToHLocalAnsi(xref);
        IntPtr d = InsertArcPolyseg(header, chord_def, option, ref point_bc, ref point_ec, direction, curve_index,
                        o_ht_index, bc_ptnum, pi_ptnum, ec_ptnum, ptrxref, ref err);

        // Freed before the null check, so the buffer is released whether or not a node came back.
        NLUtilities.ReleaseHLocal(ptrxref);
        if (d == IntPtr.Zero) return null;
        PolysegAPIConstants.POLYSEG_NODE node = new PolysegAPIConstants.POLYSEG_NODE();
        Marshal.PtrToStructure(d, node);
        return node;
    }
}
