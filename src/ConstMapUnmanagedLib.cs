/// <summary>
/// Declares the managed entry points into the native ConstMapUnmanagedLib library, one static
/// extern method per exported native function. Native objects never become managed objects here:
/// they cross the boundary as nint handles, and most calls take such a handle as their first
/// argument. The exports cover DXF geometry and file objects, a device, view and world coordinate
/// transformer, DXF reading and writing, iterators, road-shape and template editing, and a few
/// library-wide calls. Native overloads appear as separate entry points told apart by a __SWIG_n
/// suffix. A nested registrar hands the native library six managed callbacks that turn native error
/// reports into .NET exceptions.
/// </summary>
internal class NativeMethods {
    /// <summary>
    /// Builds a native location from three doubles and returns its handle as an nint, which is
    /// pointer-sized on every platform, so a 64-bit native address is never truncated. The three
    /// constructor overloads differ only by the __SWIG_n suffix of their entry points and by their
    /// parameter lists, so the suffix alone decides which native overload runs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfLocation__SWIG_0")]
    public static extern nint CSharp_new_NativeDxfLocation__SWIG_0 (double p0, double p1, double p2);
    /// <summary>
    /// Passes no coordinates, so whatever position the new location holds is decided on the native
    /// side; a caller that needs a known position can follow this call with one of the SetLocation
    /// entry points.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfLocation__SWIG_1")]
    public static extern nint CSharp_new_NativeDxfLocation__SWIG_1 ();
    /// <summary>
    /// Takes another handle as its only argument. The managed signature can't tell a location
    /// handle from any other nint, so passing a handle of a different native type compiles, and the
    /// marshaller passes the value through unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfLocation__SWIG_2")]
    public static extern nint CSharp_new_NativeDxfLocation__SWIG_2 (nint p0);
    /// <summary>
    /// Takes the handle of the location to change first, then three coordinates in the same order
    /// as the three-double constructor above; nothing is returned, so the change shows up only
    /// through later calls such as GetPosition.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLocation_SetLocation__SWIG_0")]
    public static extern void CSharp_NativeDxfLocation_SetLocation__SWIG_0 (nint p0, double p1, double p2, double p3);
    /// <summary>
    /// The handle overload of SetLocation takes two bare nints; swapping them still compiles, and
    /// the native side then treats the other object as the target.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLocation_SetLocation__SWIG_1")]
    public static extern void CSharp_NativeDxfLocation_SetLocation__SWIG_1 (nint p0, nint p1);
    /// <summary>
    /// Invalidate takes only the handle and returns nothing, so whatever state it changes is held
    /// in the native object and is seen only by later calls on that same handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLocation_Invalidate")]
    public static extern void CSharp_NativeDxfLocation_Invalidate (nint p0);
    /// <summary>
    /// Returns nothing and hands back three coordinates through out parameters, which the
    /// marshaller passes as pointers to the caller's variables. C# treats out values as assigned
    /// once the call returns, so the compiler gives no warning if the native side leaves one
    /// unwritten.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLocation_GetPosition")]
    public static extern void CSharp_NativeDxfLocation_GetPosition (nint p0, out double p1, out double p2, out double p3);
    /// <summary>
    /// Takes a handle from one of the CSharp_new_NativeDxfLocation entry points. Nothing in this
    /// class records which handles are live, so a handle used again after this call, or passed here
    /// twice, is not caught on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfLocation")]
    public static extern void CSharp_delete_NativeDxfLocation (nint p0);
    /// <summary>
    /// NativeWindowPoint has only a parameterless constructor; its x and y are then set one at a
    /// time through the set_ and get_ pairs that follow, each taking the point handle first.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeWindowPoint")]
    public static extern nint CSharp_new_NativeWindowPoint ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeWindowPoint")]
    public static extern void CSharp_delete_NativeWindowPoint (nint p0);
    /// <summary>
    /// Each set_ and get_ pair writes or reads one int field of the native object behind the
    /// handle; values cross as 32-bit ints with no range check on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeWindowPoint_x")]
    public static extern void CSharp_set_NativeWindowPoint_x (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeWindowPoint_x")]
    public static extern int CSharp_get_NativeWindowPoint_x (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeWindowPoint_y")]
    public static extern void CSharp_set_NativeWindowPoint_y (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeWindowPoint_y")]
    public static extern int CSharp_get_NativeWindowPoint_y (nint p0);
    /// <summary>
    /// NativeWindowRect follows the same pattern as NativeWindowPoint: a parameterless constructor,
    /// a delete entry point, then one accessor pair per edge, so filling a whole rectangle takes
    /// four setter calls after construction.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeWindowRect")]
    public static extern nint CSharp_new_NativeWindowRect ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeWindowRect")]
    public static extern void CSharp_delete_NativeWindowRect (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeWindowRect_left")]
    public static extern void CSharp_set_NativeWindowRect_left (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeWindowRect_left")]
    public static extern int CSharp_get_NativeWindowRect_left (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeWindowRect_top")]
    public static extern void CSharp_set_NativeWindowRect_top (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeWindowRect_top")]
    public static extern int CSharp_get_NativeWindowRect_top (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeWindowRect_right")]
    public static extern void CSharp_set_NativeWindowRect_right (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeWindowRect_right")]
    public static extern int CSharp_get_NativeWindowRect_right (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeWindowRect_bottom")]
    public static extern void CSharp_set_NativeWindowRect_bottom (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeWindowRect_bottom")]
    public static extern int CSharp_get_NativeWindowRect_bottom (nint p0);
    /// <summary>
    /// Extents can be built with no arguments, from four doubles, or from another handle, through
    /// three suffixed overloads. The four-double overload matches SetExtents below in count, and
    /// GetExtent returns four doubles through out parameters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfExtents__SWIG_0")]
    public static extern nint CSharp_new_NativeDxfExtents__SWIG_0 ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfExtents__SWIG_1")]
    public static extern nint CSharp_new_NativeDxfExtents__SWIG_1 (double p0, double p1, double p2, double p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfExtents__SWIG_2")]
    public static extern nint CSharp_new_NativeDxfExtents__SWIG_2 (nint p0);
    /// <summary>
    /// Each of the four corner getters returns the raw nint from native code; no managed object is
    /// built from it, so how the value is read is left to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_GetTopLeft")]
    public static extern nint CSharp_NativeDxfExtents_GetTopLeft (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_GetTopRight")]
    public static extern nint CSharp_NativeDxfExtents_GetTopRight (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_GetBottomLeft")]
    public static extern nint CSharp_NativeDxfExtents_GetBottomLeft (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_GetBottomRight")]
    public static extern nint CSharp_NativeDxfExtents_GetBottomRight (nint p0);
    /// <summary>
    /// SetExtents takes the extents handle first and then four doubles in one call, with no return
    /// value to report whether the native side accepted them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_SetExtents")]
    public static extern void CSharp_NativeDxfExtents_SetExtents (nint p0, double p1, double p2, double p3, double p4);
    /// <summary>
    /// Both arguments are bare nints; following the handle-first pattern, the first is the extents
    /// acted on and the second is the other extents, and the compiler won't catch them being
    /// swapped.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_UnionExtents")]
    public static extern void CSharp_NativeDxfExtents_UnionExtents (nint p0, nint p1);
    /// <summary>
    /// AddPoint has two overloads: SWIG_0 takes a second handle and SWIG_1 takes three doubles.
    /// Since C# overloads are not used here, the suffix in the method name is what a caller picks,
    /// not the argument types.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_AddPoint__SWIG_0")]
    public static extern void CSharp_NativeDxfExtents_AddPoint__SWIG_0 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_AddPoint__SWIG_1")]
    public static extern void CSharp_NativeDxfExtents_AddPoint__SWIG_1 (nint p0, double p1, double p2, double p3);
    /// <summary>
    /// AdjustBorder takes a single double, while AdjustMins, InflateExtents and DeflateExtents each
    /// take two, so a call moved from one of these to another needs its arguments rewritten, not
    /// just renamed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_AdjustBorder")]
    public static extern void CSharp_NativeDxfExtents_AdjustBorder (nint p0, double p1);
    /// <summary>
    /// AdjustMins, like the inflate and deflate calls after it, returns nothing; its result is read
    /// back through GetExtent or the corner getters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_AdjustMins")]
    public static extern void CSharp_NativeDxfExtents_AdjustMins (nint p0, double p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_InflateExtents")]
    public static extern void CSharp_NativeDxfExtents_InflateExtents (nint p0, double p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_DeflateExtents")]
    public static extern void CSharp_NativeDxfExtents_DeflateExtents (nint p0, double p1, double p2);
    /// <summary>
    /// GetExtent writes four doubles through out parameters from one native call, so the four
    /// values come from the same state of the extents object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_GetExtent")]
    public static extern void CSharp_NativeDxfExtents_GetExtent (nint p0, out double p1, out double p2, out double p3, out double p4);
    /// <summary>
    /// IsPointWithinExtents has four overloads: two doubles, a second handle, a handle plus one
    /// double, and a handle plus two doubles. Each returns bool, which without a MarshalAs
    /// attribute is marshaled as a four-byte Win32 BOOL, so any non-zero native value reads as
    /// true.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_0")]
    public static extern bool CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_0 (nint p0, double p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_1")]
    public static extern bool CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_1 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_2")]
    public static extern bool CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_2 (nint p0, nint p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_3")]
    public static extern bool CSharp_NativeDxfExtents_IsPointWithinExtents__SWIG_3 (nint p0, nint p1, double p2, double p3);
    /// <summary>
    /// IsEmpty takes only the handle and returns the four-byte BOOL as a managed bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfExtents_IsEmpty")]
    public static extern bool CSharp_NativeDxfExtents_IsEmpty (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfExtents")]
    public static extern void CSharp_delete_NativeDxfExtents (nint p0);
    /// <summary>
    /// The transformer constructor takes no arguments, so any view or device data it works from
    /// must arrive through later calls such as ResetView, which passes a second handle and four
    /// doubles.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeTransformer")]
    public static extern nint CSharp_new_NativeTransformer ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ResetView")]
    public static extern void CSharp_NativeTransformer_ResetView (nint p0, nint p1, double p2, double p3, double p4, double p5);
    /// <summary>
    /// MirrorX and MirrorY each take one bool, which crosses as a four-byte BOOL; the native
    /// parameter has to be four bytes wide for the value to arrive intact.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_MirrorX")]
    public static extern void CSharp_NativeTransformer_MirrorX (nint p0, bool p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_MirrorY")]
    public static extern void CSharp_NativeTransformer_MirrorY (nint p0, bool p1);
    /// <summary>
    /// Returns nothing and takes a second handle, so any result is written into the native object
    /// behind that handle rather than returned to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_GetAdjustedDeviceRect")]
    public static extern void CSharp_NativeTransformer_GetAdjustedDeviceRect (nint p0, nint p1);
    /// <summary>
    /// IsInView has two overloads: SWIG_0 takes a handle and a double, SWIG_1 a handle only.
    /// IsInViewClipRect has the same managed signature as SWIG_0, so the entry point name is the
    /// only thing telling those two apart.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_IsInView__SWIG_0")]
    public static extern bool CSharp_NativeTransformer_IsInView__SWIG_0 (nint p0, nint p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_IsInView__SWIG_1")]
    public static extern bool CSharp_NativeTransformer_IsInView__SWIG_1 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_IsInViewClipRect")]
    public static extern bool CSharp_NativeTransformer_IsInViewClipRect (nint p0, nint p1, double p2);
    /// <summary>
    /// WorldIsInView takes the transformer handle and one other handle and returns a four-byte
    /// BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_WorldIsInView")]
    public static extern bool CSharp_NativeTransformer_WorldIsInView (nint p0, nint p1);
    /// <summary>
    /// DeviceToView SWIG_0 takes two ints; SWIG_1 and SWIG_2 have identical managed signatures, a
    /// second handle and two out doubles. The compiler can't catch a call to the wrong one, so the
    /// chosen suffix has to match the native type behind the second handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_DeviceToView__SWIG_0")]
    public static extern void CSharp_NativeTransformer_DeviceToView__SWIG_0 (nint p0, int p1, int p2, out double p3, out double p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_DeviceToView__SWIG_1")]
    public static extern void CSharp_NativeTransformer_DeviceToView__SWIG_1 (nint p0, nint p1, out double p2, out double p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_DeviceToView__SWIG_2")]
    public static extern void CSharp_NativeTransformer_DeviceToView__SWIG_2 (nint p0, nint p1, out double p2, out double p3);
    /// <summary>
    /// ViewToDevice has five overloads: SWIG_0 and SWIG_2 write two ints through out parameters,
    /// while SWIG_1, SWIG_3 and SWIG_4 return an nint instead. SWIG_1 and SWIG_4 share one managed
    /// signature, so only the entry point separates them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDevice__SWIG_0")]
    public static extern void CSharp_NativeTransformer_ViewToDevice__SWIG_0 (nint p0, nint p1, out int p2, out int p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDevice__SWIG_1")]
    public static extern nint CSharp_NativeTransformer_ViewToDevice__SWIG_1 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDevice__SWIG_2")]
    public static extern void CSharp_NativeTransformer_ViewToDevice__SWIG_2 (nint p0, double p1, double p2, out int p3, out int p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDevice__SWIG_3")]
    public static extern nint CSharp_NativeTransformer_ViewToDevice__SWIG_3 (nint p0, double p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDevice__SWIG_4")]
    public static extern nint CSharp_NativeTransformer_ViewToDevice__SWIG_4 (nint p0, nint p1);
    /// <summary>
    /// ViewToDeviceHeight and ViewToDeviceWidth each map one double to an int return value, one
    /// axis per call, so the narrowing to int happens in native code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDeviceHeight")]
    public static extern int CSharp_NativeTransformer_ViewToDeviceHeight (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToDeviceWidth")]
    public static extern int CSharp_NativeTransformer_ViewToDeviceWidth (nint p0, double p1);
    /// <summary>
    /// All three DeviceToWorld overloads return an nint; SWIG_0 takes two ints, while SWIG_1 and
    /// SWIG_2 share the same two-handle signature and are told apart only by entry point.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_DeviceToWorld__SWIG_0")]
    public static extern nint CSharp_NativeTransformer_DeviceToWorld__SWIG_0 (nint p0, int p1, int p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_DeviceToWorld__SWIG_1")]
    public static extern nint CSharp_NativeTransformer_DeviceToWorld__SWIG_1 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_DeviceToWorld__SWIG_2")]
    public static extern nint CSharp_NativeTransformer_DeviceToWorld__SWIG_2 (nint p0, nint p1);
    /// <summary>
    /// WorldToDevice SWIG_0 writes two ints through out parameters and SWIG_1 returns an nint, both
    /// from a second handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_WorldToDevice__SWIG_0")]
    public static extern void CSharp_NativeTransformer_WorldToDevice__SWIG_0 (nint p0, nint p1, out int p2, out int p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_WorldToDevice__SWIG_1")]
    public static extern nint CSharp_NativeTransformer_WorldToDevice__SWIG_1 (nint p0, nint p1);
    /// <summary>
    /// WorldToView takes three handles and returns nothing, so its result lands in native memory
    /// reached through the handles; ViewToWorld, in contrast, takes two doubles and returns an
    /// nint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_WorldToView")]
    public static extern void CSharp_NativeTransformer_WorldToView (nint p0, nint p1, nint p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ViewToWorld")]
    public static extern nint CSharp_NativeTransformer_ViewToWorld (nint p0, double p1, double p2);
    /// <summary>
    /// ZoomIn, ZoomOut, ZoomRect and Pan return nothing, so their effect is read back through later
    /// calls such as GetViewExtent on the same transformer handle rather than through a return
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ZoomIn")]
    public static extern void CSharp_NativeTransformer_ZoomIn (nint p0, nint p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ZoomOut")]
    public static extern void CSharp_NativeTransformer_ZoomOut (nint p0, nint p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ZoomRect")]
    public static extern void CSharp_NativeTransformer_ZoomRect (nint p0, nint p1, nint p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_Pan")]
    public static extern void CSharp_NativeTransformer_Pan (nint p0, nint p1, double p2, double p3);
    /// <summary>
    /// GetViewExtent and GetClipExtent each return four doubles through out parameters, the same
    /// shape as NativeDxfExtents_GetExtent.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_GetViewExtent")]
    public static extern void CSharp_NativeTransformer_GetViewExtent (nint p0, out double p1, out double p2, out double p3, out double p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_GetClipExtent")]
    public static extern void CSharp_NativeTransformer_GetClipExtent (nint p0, out double p1, out double p2, out double p3, out double p4);
    /// <summary>
    /// Takes two handles, writes four ints through out parameters, and then takes a trailing bool;
    /// because every argument is positional, the bool has to stay the eighth argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_WorldToDeviceLineX")]
    public static extern bool CSharp_NativeTransformer_WorldToDeviceLineX (nint p0, nint p1, nint p2, out int p3, out int p4, out int p5, out int p6, bool p7);
    /// <summary>
    /// ClipWorldLine and ClipViewLine take a line as four doubles and write four doubles back
    /// through out parameters. Since C# treats those outs as assigned whatever the native code did,
    /// the bool result is the only outcome signal these signatures offer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ClipWorldLine")]
    public static extern bool CSharp_NativeTransformer_ClipWorldLine (nint p0, double p1, double p2, double p3, double p4, out double p5, out double p6, out double p7, out double p8);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_ClipViewLine")]
    public static extern bool CSharp_NativeTransformer_ClipViewLine (nint p0, double p1, double p2, double p3, double p4, out double p5, out double p6, out double p7, out double p8);
    /// <summary>
    /// IsInitialized and UnInitialize take only the transformer handle; the first returns a
    /// four-byte BOOL and the second returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_IsInitialized")]
    public static extern bool CSharp_NativeTransformer_IsInitialized (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeTransformer_UnInitialize")]
    public static extern void CSharp_NativeTransformer_UnInitialize (nint p0);
    /// <summary>
    /// Takes back a transformer handle; as with every delete entry point here, the managed side
    /// keeps no record that the handle is gone.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeTransformer")]
    public static extern void CSharp_delete_NativeTransformer (nint p0);
    /// <summary>
    /// No constructor or delete entry point for NativeDxfEntity appears in this class, so its
    /// handles come from elsewhere; the five Upcast entry points at the end are the conversions
    /// this class offers. GetExtents takes two further handles and returns a four-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfEntity_GetExtents")]
    public static extern bool CSharp_NativeDxfEntity_GetExtents (nint p0, nint p1, nint p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfEntity_IsInView")]
    public static extern bool CSharp_NativeDxfEntity_IsInView (nint p0, nint p1, nint p2);
    /// <summary>
    /// SetLayer takes a second handle and GetLayer returns one as a raw nint, so the layer link is
    /// passed as a handle in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfEntity_SetLayer")]
    public static extern void CSharp_NativeDxfEntity_SetLayer (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfEntity_GetLayer")]
    public static extern nint CSharp_NativeDxfEntity_GetLayer (nint p0);
    /// <summary>
    /// GetRecType returns an int and SetColor takes one; neither value is given meaning on the
    /// managed side, so any named constants used for them must agree with the native numbering.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfEntity_GetRecType")]
    public static extern int CSharp_NativeDxfEntity_GetRecType (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfEntity_SetColor")]
    public static extern void CSharp_NativeDxfEntity_SetColor (nint p0, int p1);
    /// <summary>
    /// The vertex buffer has a parameterless constructor; AddVertex then takes four doubles per
    /// call, and RemoveAll takes only the handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxf3dVertexBuffer")]
    public static extern nint CSharp_new_NativeDxf3dVertexBuffer ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxf3dVertexBuffer")]
    public static extern void CSharp_delete_NativeDxf3dVertexBuffer (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxf3dVertexBuffer_AddVertex")]
    public static extern void CSharp_NativeDxf3dVertexBuffer_AddVertex (nint p0, double p1, double p2, double p3, double p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxf3dVertexBuffer_RemoveAll")]
    public static extern void CSharp_NativeDxf3dVertexBuffer_RemoveAll (nint p0);
    /// <summary>
    /// IsClosed returns a four-byte BOOL for the buffer handle alone.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxf3dVertexBuffer_IsClosed")]
    public static extern bool CSharp_NativeDxf3dVertexBuffer_IsClosed (nint p0);
    /// <summary>
    /// Polyline handles come from a parameterless constructor; GetVertexWcsLoc takes an int index
    /// and returns an nint, and GetVertexCount returns the count as an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfPLine")]
    public static extern nint CSharp_new_NativeDxfPLine ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfPLine")]
    public static extern void CSharp_delete_NativeDxfPLine (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_GetVertexWcsLoc")]
    public static extern nint CSharp_NativeDxfPLine_GetVertexWcsLoc (nint p0, int p1);
    /// <summary>
    /// The out double comes before the int index, the reverse of the order the other indexed calls
    /// use, so a call written by analogy with them won't compile until the order matches this
    /// declaration.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_GetBulge")]
    public static extern void CSharp_NativeDxfPLine_GetBulge (nint p0, out double p1, int p2);
    /// <summary>
    /// Returns an nint rather than a string; no managed string is built, so reading text from the
    /// value is left to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_GetName")]
    public static extern nint CSharp_NativeDxfPLine_GetName (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_HasBulge")]
    public static extern bool CSharp_NativeDxfPLine_HasBulge (nint p0, int p1);
    /// <summary>
    /// Takes an index and a second handle and returns a four-byte BOOL; any arc data is written
    /// into the native object behind that second handle rather than returned.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_GetBulgeAsOcsArc")]
    public static extern bool CSharp_NativeDxfPLine_GetBulgeAsOcsArc (nint p0, int p1, nint p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_GetVertexCount")]
    public static extern int CSharp_NativeDxfPLine_GetVertexCount (nint p0);
    /// <summary>
    /// SetOcsVertices takes the polyline handle and one other handle, and SetClosed and IsClosed
    /// pass a single bool each way.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_SetOcsVertices")]
    public static extern void CSharp_NativeDxfPLine_SetOcsVertices (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_SetClosed")]
    public static extern void CSharp_NativeDxfPLine_SetClosed (nint p0, bool p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLine_IsClosed")]
    public static extern bool CSharp_NativeDxfPLine_IsClosed (nint p0);
    /// <summary>
    /// The point entity has a parameterless constructor; GetLocation returns an nint and
    /// SetLocation takes one, so locations move between objects as handles.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfPoint")]
    public static extern nint CSharp_new_NativeDxfPoint ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPoint_GetLocation")]
    public static extern nint CSharp_NativeDxfPoint_GetLocation (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPoint_SetLocation")]
    public static extern void CSharp_NativeDxfPoint_SetLocation (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfPoint")]
    public static extern void CSharp_delete_NativeDxfPoint (nint p0);
    /// <summary>
    /// The text entity has a parameterless constructor and a matching delete entry point that take
    /// and return bare handles.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfText")]
    public static extern nint CSharp_new_NativeDxfText ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfText")]
    public static extern void CSharp_delete_NativeDxfText (nint p0);
    /// <summary>
    /// The insertion and alignment locations each have a getter returning an nint and a setter
    /// taking one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetInsertionLoc")]
    public static extern nint CSharp_NativeDxfText_GetInsertionLoc (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetInsertionLoc")]
    public static extern void CSharp_NativeDxfText_SetInsertionLoc (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetAlignmentLoc")]
    public static extern nint CSharp_NativeDxfText_GetAlignmentLoc (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetAlignmentLoc")]
    public static extern void CSharp_NativeDxfText_SetAlignmentLoc (nint p0, nint p1);
    /// <summary>
    /// The text setters take their double by value, while the matching getters further down return
    /// nothing and write through an out double, so each read needs a local variable passed with
    /// out.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetHeight")]
    public static extern void CSharp_NativeDxfText_SetHeight (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetAngle")]
    public static extern void CSharp_NativeDxfText_SetAngle (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetXScale")]
    public static extern void CSharp_NativeDxfText_SetXScale (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetObliqueAngle")]
    public static extern void CSharp_NativeDxfText_SetObliqueAngle (nint p0, double p1);
    /// <summary>
    /// IsBackward and IsUpsideDown return four-byte BOOLs, and their setters take a bool that
    /// crosses the same way.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_IsBackward")]
    public static extern bool CSharp_NativeDxfText_IsBackward (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetIsBackward")]
    public static extern void CSharp_NativeDxfText_SetIsBackward (nint p0, bool p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_IsUpsideDown")]
    public static extern bool CSharp_NativeDxfText_IsUpsideDown (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetIsUpsideDown")]
    public static extern void CSharp_NativeDxfText_SetIsUpsideDown (nint p0, bool p1);
    /// <summary>
    /// GetText returns a raw nint; unlike SetText below, no string marshaling is applied on the way
    /// out.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetText")]
    public static extern nint CSharp_NativeDxfText_GetText (nint p0);
    /// <summary>
    /// Marshals the string as LPWStr, a null-terminated UTF-16 buffer that the native side can rely
    /// on only for the duration of the call; a null string crosses as a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetText")]
    public static extern void CSharp_NativeDxfText_SetText (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    /// <summary>
    /// Vertical and horizontal alignment cross as plain ints, with no enum on the managed side to
    /// bound them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetVerticalAlignment")]
    public static extern int CSharp_NativeDxfText_GetVerticalAlignment (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetVerticalAlignment")]
    public static extern void CSharp_NativeDxfText_SetVerticalAlignment (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetHorizontalAlignment")]
    public static extern int CSharp_NativeDxfText_GetHorizontalAlignment (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_SetHorizontalAlignment")]
    public static extern void CSharp_NativeDxfText_SetHorizontalAlignment (nint p0, int p1);
    /// <summary>
    /// These four getters each write one double through an out parameter and return nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetObliqueAngle")]
    public static extern void CSharp_NativeDxfText_GetObliqueAngle (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetXScale")]
    public static extern void CSharp_NativeDxfText_GetXScale (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetHeight")]
    public static extern void CSharp_NativeDxfText_GetHeight (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfText_GetAngle")]
    public static extern void CSharp_NativeDxfText_GetAngle (nint p0, out double p1);
    /// <summary>
    /// The arc has a parameterless constructor; its centre, start and end getters return nints,
    /// while SetOcsCenter takes one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfArc")]
    public static extern nint CSharp_new_NativeDxfArc ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetWcsCenter")]
    public static extern nint CSharp_NativeDxfArc_GetWcsCenter (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetWcsStartLocation")]
    public static extern nint CSharp_NativeDxfArc_GetWcsStartLocation (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetWcsEndLocation")]
    public static extern nint CSharp_NativeDxfArc_GetWcsEndLocation (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_SetOcsCenter")]
    public static extern void CSharp_NativeDxfArc_SetOcsCenter (nint p0, nint p1);
    /// <summary>
    /// Radius and the two angles are set by value as doubles and read back through out doubles
    /// further down.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_SetRadius")]
    public static extern void CSharp_NativeDxfArc_SetRadius (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_SetStartAngle")]
    public static extern void CSharp_NativeDxfArc_SetStartAngle (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_SetEndAngle")]
    public static extern void CSharp_NativeDxfArc_SetEndAngle (nint p0, double p1);
    /// <summary>
    /// GetName returns a raw nint, the same as the polyline's GetName, so text is not marshaled on
    /// the way out.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetName")]
    public static extern nint CSharp_NativeDxfArc_GetName (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetStartAngle")]
    public static extern void CSharp_NativeDxfArc_GetStartAngle (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetRadius")]
    public static extern void CSharp_NativeDxfArc_GetRadius (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArc_GetEndAngle")]
    public static extern void CSharp_NativeDxfArc_GetEndAngle (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfArc")]
    public static extern void CSharp_delete_NativeDxfArc (nint p0);
    /// <summary>
    /// The face has a parameterless constructor and three location fields, each reached through a
    /// set_ and get_ pair that passes a handle rather than coordinates.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxf3dFace")]
    public static extern nint CSharp_new_NativeDxf3dFace ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeDxf3dFace_m_loc1")]
    public static extern void CSharp_set_NativeDxf3dFace_m_loc1 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeDxf3dFace_m_loc1")]
    public static extern nint CSharp_get_NativeDxf3dFace_m_loc1 (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeDxf3dFace_m_loc2")]
    public static extern void CSharp_set_NativeDxf3dFace_m_loc2 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeDxf3dFace_m_loc2")]
    public static extern nint CSharp_get_NativeDxf3dFace_m_loc2 (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeDxf3dFace_m_loc3")]
    public static extern void CSharp_set_NativeDxf3dFace_m_loc3 (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeDxf3dFace_m_loc3")]
    public static extern nint CSharp_get_NativeDxf3dFace_m_loc3 (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxf3dFace")]
    public static extern void CSharp_delete_NativeDxf3dFace (nint p0);
    /// <summary>
    /// The transform has a parameterless constructor, and each scale, offset and angle getter
    /// writes one double through an out parameter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfTransform")]
    public static extern nint CSharp_new_NativeDxfTransform ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetScaleX")]
    public static extern void CSharp_NativeDxfTransform_GetScaleX (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetScaleY")]
    public static extern void CSharp_NativeDxfTransform_GetScaleY (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetScaleZ")]
    public static extern void CSharp_NativeDxfTransform_GetScaleZ (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetOffsetX")]
    public static extern void CSharp_NativeDxfTransform_GetOffsetX (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetOffsetY")]
    public static extern void CSharp_NativeDxfTransform_GetOffsetY (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetOffsetZ")]
    public static extern void CSharp_NativeDxfTransform_GetOffsetZ (nint p0, out double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetAngle")]
    public static extern void CSharp_NativeDxfTransform_GetAngle (nint p0, out double p1);
    /// <summary>
    /// GetParentTransform returns an nint and HasParentTransform a four-byte BOOL, both from the
    /// transform handle alone.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_GetParentTransform")]
    public static extern nint CSharp_NativeDxfTransform_GetParentTransform (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTransform_HasParentTransform")]
    public static extern bool CSharp_NativeDxfTransform_HasParentTransform (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfTransform")]
    public static extern void CSharp_delete_NativeDxfTransform (nint p0);
    /// <summary>
    /// The layer has a parameterless constructor; LayerName returns a raw nint, GetEntityCount an
    /// int, and the colour is read and written as an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfLayer")]
    public static extern nint CSharp_new_NativeDxfLayer ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLayer_LayerName")]
    public static extern nint CSharp_NativeDxfLayer_LayerName (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLayer_GetEntityCount")]
    public static extern int CSharp_NativeDxfLayer_GetEntityCount (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLayer_GetLayerColor")]
    public static extern int CSharp_NativeDxfLayer_GetLayerColor (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLayer_SetLayerColor")]
    public static extern void CSharp_NativeDxfLayer_SetLayerColor (nint p0, int p1);
    /// <summary>
    /// The m_bFrozen accessors pass the field as a four-byte BOOL in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_set_NativeDxfLayer_m_bFrozen")]
    public static extern void CSharp_set_NativeDxfLayer_m_bFrozen (nint p0, bool p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_NativeDxfLayer_m_bFrozen")]
    public static extern bool CSharp_get_NativeDxfLayer_m_bFrozen (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfLayer")]
    public static extern void CSharp_delete_NativeDxfLayer (nint p0);
    /// <summary>
    /// The file object has a parameterless constructor; GetExtents takes a bool and returns an
    /// nint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfFile")]
    public static extern nint CSharp_new_NativeDxfFile ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfFile")]
    public static extern void CSharp_delete_NativeDxfFile (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_GetExtents")]
    public static extern nint CSharp_NativeDxfFile_GetExtents (nint p0, bool p1);
    /// <summary>
    /// SetEmptyExtents and StripStakeoutPoints take only the file handle and return nothing, so
    /// their effect is held in the native file object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_SetEmptyExtents")]
    public static extern void CSharp_NativeDxfFile_SetEmptyExtents (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_StripStakeoutPoints")]
    public static extern void CSharp_NativeDxfFile_StripStakeoutPoints (nint p0);
    /// <summary>
    /// AddLayer passes the layer name as an LPWStr and returns an nint; GetLayer SWIG_0 looks a
    /// layer up by string, while SWIG_1 further down takes an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_AddLayer")]
    public static extern nint CSharp_NativeDxfFile_AddLayer (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_GetLayer__SWIG_0")]
    public static extern nint CSharp_NativeDxfFile_GetLayer__SWIG_0 (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    /// <summary>
    /// Both StringBuilders are marshaled as LPWStr buffers: native code receives a buffer sized
    /// from each builder's Capacity, and the text is copied back up to the first null after the
    /// call, so Capacity must be set beforehand to cover the longest text written. The trailing
    /// nint is one more handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_GetDxfPointBlock")]
    public static extern bool CSharp_NativeDxfFile_GetDxfPointBlock (nint p0, nint p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder p3, nint p4);
    /// <summary>
    /// Takes one StringBuilder under the same buffer rule: its Capacity must be set before the
    /// call, and the text comes back up to the first null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_GetDxfArcBlock")]
    public static extern bool CSharp_NativeDxfFile_GetDxfArcBlock (nint p0, nint p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder p2);
    /// <summary>
    /// Passes one LPWStr string with the file handle and returns a four-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_ConvertSurfaceDxfToTTM")]
    public static extern bool CSharp_NativeDxfFile_ConvertSurfaceDxfToTTM (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    /// <summary>
    /// SetDocUnit passes the unit as a plain int, with nothing on the managed side bounding it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_SetDocUnit")]
    public static extern void CSharp_NativeDxfFile_SetDocUnit (nint p0, int p1);
    /// <summary>
    /// GetLayerCount returns an int, and GetLayer SWIG_1 takes an int, giving a way to walk layers
    /// by number next to the by-name lookup.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_GetLayerCount")]
    public static extern int CSharp_NativeDxfFile_GetLayerCount (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_GetLayer__SWIG_1")]
    public static extern nint CSharp_NativeDxfFile_GetLayer__SWIG_1 (nint p0, int p1);
    /// <summary>
    /// AddEntity takes an entity handle and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfFile_AddEntity")]
    public static extern void CSharp_NativeDxfFile_AddEntity (nint p0, nint p1);
    /// <summary>
    /// The reader constructor takes a single bool, so that option is fixed when the reader is
    /// created.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfReader")]
    public static extern nint CSharp_new_NativeDxfReader (bool p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfReader")]
    public static extern void CSharp_delete_NativeDxfReader (nint p0);
    /// <summary>
    /// Passes the path as LPWStr along with another handle and returns a uint. The result is
    /// unsigned 32-bit, so a comparison against a negative value never matches.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfReader_ReadDXF")]
    public static extern uint CSharp_NativeDxfReader_ReadDXF (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, nint p2);
    /// <summary>
    /// IgnoreAttributes takes only the reader handle and returns nothing, so the setting is held in
    /// the native reader.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfReader_IgnoreAttributes")]
    public static extern void CSharp_NativeDxfReader_IgnoreAttributes (nint p0);
    /// <summary>
    /// The converting writer has a parameterless constructor; StartConversion then passes two ints
    /// and a handle and returns a four-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeWorkToDXFWriter")]
    public static extern nint CSharp_new_NativeWorkToDXFWriter ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeWorkToDXFWriter")]
    public static extern void CSharp_delete_NativeWorkToDXFWriter (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_StartConversion")]
    public static extern bool CSharp_NativeWorkToDXFWriter_StartConversion (nint p0, int p1, int p2, nint p3);
    /// <summary>
    /// WritePointRecordToDxf and WritePointBlockToDxf share one signature: two strings, three
    /// doubles, then one more string. Swapping two strings or two doubles compiles silently, so
    /// argument order has to follow the declaration.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_WritePointRecordToDxf")]
    public static extern bool CSharp_NativeWorkToDXFWriter_WritePointRecordToDxf (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p2, double p3, double p4, double p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p6);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_WritePointBlockToDxf")]
    public static extern bool CSharp_NativeWorkToDXFWriter_WritePointBlockToDxf (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p2, double p3, double p4, double p5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p6);
    /// <summary>
    /// The polyline writing is split across three calls. WritePolylineVertex takes only three
    /// coordinates and no polyline identifier, so the polyline it extends is the one held by the
    /// native writer between calls: start, then vertices, then end.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_StartWritePolylineRecordToDxf")]
    public static extern bool CSharp_NativeWorkToDXFWriter_StartWritePolylineRecordToDxf (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_WritePolylineVertex")]
    public static extern bool CSharp_NativeWorkToDXFWriter_WritePolylineVertex (nint p0, double p1, double p2, double p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_EndWritePolylineRecordToDxf")]
    public static extern bool CSharp_NativeWorkToDXFWriter_EndWritePolylineRecordToDxf (nint p0);
    /// <summary>
    /// Takes a string, nine consecutive doubles, a bool and another string. With nine doubles in a
    /// row, only their position tells them apart.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_WriteArcToDxf")]
    public static extern bool CSharp_NativeWorkToDXFWriter_WriteArcToDxf (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10, bool p11, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p12);
    /// <summary>
    /// SetLayerColor takes the int before the string and returns a four-byte BOOL; AddLayerToDxf
    /// takes a string and returns an nint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_SetLayerColor")]
    public static extern bool CSharp_NativeWorkToDXFWriter_SetLayerColor (nint p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeWorkToDXFWriter_AddLayerToDxf")]
    public static extern nint CSharp_NativeWorkToDXFWriter_AddLayerToDxf (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    /// <summary>
    /// The writer constructor takes a handle, a path string and two bools, while WriteToFile takes
    /// only the writer handle, so everything the write uses is fixed at construction. WriteToFile
    /// returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfWriter")]
    public static extern nint CSharp_new_NativeDxfWriter (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, bool p2, bool p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfWriter")]
    public static extern void CSharp_delete_NativeDxfWriter (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfWriter_WriteToFile")]
    public static extern int CSharp_NativeDxfWriter_WriteToFile (nint p0);
    /// <summary>
    /// The object iterator is created from a handle and a bool. StartIterate takes no position and
    /// returns nothing, so the iteration state is held in the native iterator, and Iterate returns
    /// one nint per call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfObjectIterator")]
    public static extern nint CSharp_new_NativeDxfObjectIterator (nint p0, bool p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfObjectIterator_StartIterate")]
    public static extern void CSharp_NativeDxfObjectIterator_StartIterate (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfObjectIterator_Iterate")]
    public static extern nint CSharp_NativeDxfObjectIterator_Iterate (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfObjectIterator")]
    public static extern void CSharp_delete_NativeDxfObjectIterator (nint p0);
    /// <summary>
    /// The line iterator has two constructors: SWIG_0 takes a handle, three doubles and a bool;
    /// SWIG_1 only the handle and the bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfLineIterator__SWIG_0")]
    public static extern nint CSharp_new_NativeDxfLineIterator__SWIG_0 (nint p0, double p1, double p2, double p3, bool p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeDxfLineIterator__SWIG_1")]
    public static extern nint CSharp_new_NativeDxfLineIterator__SWIG_1 (nint p0, bool p1);
    /// <summary>
    /// As with the object iterator, StartIterate resets state held natively and Iterate returns one
    /// nint per call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLineIterator_StartIterate")]
    public static extern void CSharp_NativeDxfLineIterator_StartIterate (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfLineIterator_Iterate")]
    public static extern nint CSharp_NativeDxfLineIterator_Iterate (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeDxfLineIterator")]
    public static extern void CSharp_delete_NativeDxfLineIterator (nint p0);
    /// <summary>
    /// The road shape constructor takes three ints.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_NativeRoadShape")]
    public static extern nint CSharp_new_NativeRoadShape (int p0, int p1, int p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_NativeRoadShape")]
    public static extern void CSharp_delete_NativeRoadShape (nint p0);
    /// <summary>
    /// CopyPolySeg takes two handles; RollBack and DeleteMe take only the shape handle. DeleteMe is
    /// a separate entry point from CSharp_delete_NativeRoadShape with the same single-handle
    /// signature, so the two are easy to confuse.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_CopyPolySeg")]
    public static extern void CSharp_NativeRoadShape_CopyPolySeg (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_RollBack")]
    public static extern void CSharp_NativeRoadShape_RollBack (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_DeleteMe")]
    public static extern void CSharp_NativeRoadShape_DeleteMe (nint p0);
    /// <summary>
    /// The shape creation call takes an int and returns an int; GetShapeFromTemplate takes an int
    /// and returns a four-byte BOOL, and TemplateIndex passes an int and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_CreateNewSCS900Shape")]
    public static extern int CSharp_NativeRoadShape_CreateNewSCS900Shape (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_GetShapeFromTemplate")]
    public static extern bool CSharp_NativeRoadShape_GetShapeFromTemplate (nint p0, int p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_TemplateIndex")]
    public static extern void CSharp_NativeRoadShape_TemplateIndex (nint p0, int p1);
    /// <summary>
    /// GetSlope returns its double directly, unlike the out-double getters on the text, arc and
    /// transform types, while EditSlope passes the new value by value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_EditSlope")]
    public static extern void CSharp_NativeRoadShape_EditSlope (nint p0, double p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_GetSlope")]
    public static extern double CSharp_NativeRoadShape_GetSlope (nint p0);
    /// <summary>
    /// InsertNodeIntoShape passes an int, two doubles and an LPWStr string and returns a four-byte
    /// BOOL; DeleteSegment takes only an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_InsertNodeIntoShape")]
    public static extern bool CSharp_NativeRoadShape_InsertNodeIntoShape (nint p0, int p1, double p2, double p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_DeleteSegment")]
    public static extern bool CSharp_NativeRoadShape_DeleteSegment (nint p0, int p1);
    /// <summary>
    /// CopyForExport takes two handles and an int and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_CopyForExport")]
    public static extern void CSharp_NativeRoadShape_CopyForExport (nint p0, nint p1, int p2);
    /// <summary>
    /// InsertIntoTemplate passes four ints and returns a four-byte BOOL; GetNodeIndex maps two
    /// doubles to an int, and GetNodeCount returns an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_GetShapeIndexFromTemplate")]
    public static extern int CSharp_NativeRoadShape_GetShapeIndexFromTemplate (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_InsertIntoTemplate")]
    public static extern bool CSharp_NativeRoadShape_InsertIntoTemplate (nint p0, int p1, int p2, int p3, int p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_GetNodeIndex")]
    public static extern int CSharp_NativeRoadShape_GetNodeIndex (nint p0, double p1, double p2);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeRoadShape_GetNodeCount")]
    public static extern int CSharp_NativeRoadShape_GetNodeCount (nint p0);
    /// <summary>
    /// The string wrapper can be built empty or from a string; SetText passes an LPWStr, while
    /// GetText returns a raw nint, so text goes in as a string but comes back as a pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_CStringWrapper1__SWIG_0")]
    public static extern nint CSharp_new_CStringWrapper1__SWIG_0 ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_CStringWrapper1__SWIG_1")]
    public static extern nint CSharp_new_CStringWrapper1__SWIG_1 ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_CStringWrapper1")]
    public static extern void CSharp_delete_CStringWrapper1 (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_CStringWrapper1_GetText")]
    public static extern nint CSharp_CStringWrapper1_GetText (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_CStringWrapper1_SetText")]
    public static extern void CSharp_CStringWrapper1_SetText (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
    /// <summary>
    /// TemplateEditor has two constructors: SWIG_0 takes two ints, a double, a handle and two more
    /// ints, and SWIG_1 takes five ints, so the handle sits fourth in SWIG_0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_TemplateEditor__SWIG_0")]
    public static extern nint CSharp_new_TemplateEditor__SWIG_0 (int p0, int p1, double p2, nint p3, int p4, int p5);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_new_TemplateEditor__SWIG_1")]
    public static extern nint CSharp_new_TemplateEditor__SWIG_1 (int p0, int p1, int p2, int p3, int p4);
    /// <summary>
    /// These template station calls take an int first instead of an editor handle, so they run
    /// without an editor instance. GetNext and GetPrevious take a station as a double and write one
    /// through an out double, so a walk can feed each out value back into the next call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetNumberOfFinishedGradeTemplates")]
    public static extern int CSharp_TemplateEditor_GetNumberOfFinishedGradeTemplates (int p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetFinishedGradeTemplateStation")]
    public static extern bool CSharp_TemplateEditor_GetFinishedGradeTemplateStation (int p0, int p1, out double p2, nint p3, int p4, int p5);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetFirstTemplateStation")]
    public static extern bool CSharp_TemplateEditor_GetFirstTemplateStation (int p0, int p1, out double p2, nint p3, int p4, int p5);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetNextTemplateStation")]
    public static extern bool CSharp_TemplateEditor_GetNextTemplateStation (int p0, int p1, double p2, out double p3, nint p4, int p5, int p6);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetPreviousTemplateStation")]
    public static extern bool CSharp_TemplateEditor_GetPreviousTemplateStation (int p0, int p1, double p2, out double p3, nint p4, int p5, int p6);
    /// <summary>
    /// FinishedGradeTemplateExists returns an int rather than a bool, so its result is a number,
    /// not a four-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_FinishedGradeTemplateExists")]
    public static extern int CSharp_TemplateEditor_FinishedGradeTemplateExists (int p0, int p1, double p2, int p3, int p4, int p5);
    /// <summary>
    /// InsertNode passes two ints, two doubles and a further handle; DeleteNode takes two ints, and
    /// both return four-byte BOOLs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_InsertNode")]
    public static extern bool CSharp_TemplateEditor_InsertNode (nint p0, int p1, int p2, double p3, double p4, nint p5);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_DeleteNode")]
    public static extern bool CSharp_TemplateEditor_DeleteNode (nint p0, int p1, int p2);
    /// <summary>
    /// DeleteTemplate, DeleteNodes and Reset take only the editor handle and return nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_DeleteTemplate")]
    public static extern void CSharp_TemplateEditor_DeleteTemplate (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_DeleteNodes")]
    public static extern void CSharp_TemplateEditor_DeleteNodes (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_Reset")]
    public static extern void CSharp_TemplateEditor_Reset (nint p0);
    /// <summary>
    /// CopySide takes one int and returns a four-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_CopySide")]
    public static extern bool CSharp_TemplateEditor_CopySide (nint p0, int p1);
    /// <summary>
    /// GetCutFillSlopes writes four doubles through out parameters, and SaveCutTieSlopes passes
    /// four doubles by value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetCutFillSlopes")]
    public static extern void CSharp_TemplateEditor_GetCutFillSlopes (nint p0, out double p1, out double p2, out double p3, out double p4);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_SaveCutTieSlopes")]
    public static extern void CSharp_TemplateEditor_SaveCutTieSlopes (nint p0, double p1, double p2, double p3, double p4);
    /// <summary>
    /// These get_ accessors take no handle, so they read values not tied to any one editor; no set_
    /// counterparts appear, and m_templateFileExt comes back as a raw nint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_TemplateEditor_m_roadwayIndex")]
    public static extern int CSharp_get_TemplateEditor_m_roadwayIndex ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_TemplateEditor_m_finishedGradeType")]
    public static extern int CSharp_get_TemplateEditor_m_finishedGradeType ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_get_TemplateEditor_m_templateFileExt")]
    public static extern nint CSharp_get_TemplateEditor_m_templateFileExt ();
    /// <summary>
    /// ExportTemplate passes two LPWStr strings and a double; ImportTemplate passes two strings;
    /// both return four-byte BOOLs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_ExportTemplate")]
    public static extern bool CSharp_TemplateEditor_ExportTemplate (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p2, double p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_ImportTemplate")]
    public static extern bool CSharp_TemplateEditor_ImportTemplate (nint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p2);
    /// <summary>
    /// UpdateName takes a second handle rather than a string, while TemplateName returns a raw
    /// nint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_UpdateName")]
    public static extern void CSharp_TemplateEditor_UpdateName (nint p0, nint p1);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_TemplateName")]
    public static extern nint CSharp_TemplateEditor_TemplateName (nint p0);
    /// <summary>
    /// GetNodeIndexOnSide maps an int and two doubles to an int, and GetNodeCountForSide takes the
    /// same int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetNodeIndexOnSide")]
    public static extern int CSharp_TemplateEditor_GetNodeIndexOnSide (nint p0, int p1, double p2, double p3);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_TemplateEditor_GetNodeCountForSide")]
    public static extern int CSharp_TemplateEditor_GetNodeCountForSide (nint p0, int p1);
    /// <summary>
    /// Takes back an editor handle; as elsewhere, nothing here marks the handle as released.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_delete_TemplateEditor")]
    public static extern void CSharp_delete_TemplateEditor (nint p0);
    /// <summary>
    /// InitializeDxfHeaps and DestroyDxfHeaps take no arguments, so they act on state held by the
    /// native library as a whole rather than by any handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_InitializeDxfHeaps")]
    public static extern void CSharp_InitializeDxfHeaps ();
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_DestroyDxfHeaps")]
    public static extern void CSharp_DestroyDxfHeaps ();
    /// <summary>
    /// Passes four LPWStr strings and returns a four-byte BOOL; each string pointer is valid only
    /// during the call, and a null string crosses as a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_SaveProToFile")]
    public static extern bool CSharp_SaveProToFile ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p3);
    /// <summary>
    /// Each Upcast entry point takes a handle of one type and returns a separate nint. Since the
    /// converted value comes back as a new result, callers should pass that returned value, not the
    /// input, wherever the converted type is wanted.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPLineUpcast")]
    public static extern nint CSharp_NativeDxfPLineUpcast (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfPointUpcast")]
    public static extern nint CSharp_NativeDxfPointUpcast (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfTextUpcast")]
    public static extern nint CSharp_NativeDxfTextUpcast (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxfArcUpcast")]
    public static extern nint CSharp_NativeDxfArcUpcast (nint p0);
    [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="CSharp_NativeDxf3dFaceUpcast")]
    public static extern nint CSharp_NativeDxf3dFaceUpcast (nint p0);
    /// <summary>
    /// Every member of the class is static, so this constructor has nothing to set up.
    /// </summary>
    public NativeMethods () {}

    /// <summary>
    /// Creating this instance forces ExceptionRegistrar's static constructor to run, and that is
    /// where the callbacks get registered; the instance itself holds no state.
    /// </summary>
    private static NativeMethods.ExceptionRegistrar exceptionRegistrar = new NativeMethods.ExceptionRegistrar();
    /// <summary>
    /// The nested class turns native error reports into .NET exceptions: it gives the native
    /// library six function pointers whose managed targets each throw one exception type built from
    /// the string the native side passes.
    /// </summary>
    private class ExceptionRegistrar {
        /// <summary>
        /// The six delegates are kept in static fields so they stay reachable for the life of the
        /// process. A function pointer held by native code does not keep its delegate alive, and
        /// calling through the pointer of a collected delegate reaches memory that is no longer
        /// valid.
        /// </summary>
        private static NativeMethods.ExceptionRegistrar.ExceptionCallback systemExceptionCallback;
        private static NativeMethods.ExceptionRegistrar.ExceptionCallback outOfMemoryCallback;
        private static NativeMethods.ExceptionRegistrar.ExceptionCallback indexOutOfRangeCallback;
        private static NativeMethods.ExceptionRegistrar.ExceptionCallback divideByZeroCallback;
        private static NativeMethods.ExceptionRegistrar.ExceptionCallback argumentOutOfRangeCallback;
        private static NativeMethods.ExceptionRegistrar.ExceptionCallback nullReferenceCallback;
        /// <summary>
        /// Takes the six callbacks in fixed positions and marshals each as a native function
        /// pointer; the position is the only link between a native error kind and the managed
        /// exception type thrown for it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ConstMapUnmanagedLib", EntryPoint="SWIGRegisterExceptionCallbacks_SCS900DxfUnmanagedLib")]
        public static extern void CSharp_SWIGRegisterExceptionCallbacks_SCS900DxfUnmanagedLib (NativeMethods.ExceptionRegistrar.ExceptionCallback p0, NativeMethods.ExceptionRegistrar.ExceptionCallback p1, NativeMethods.ExceptionRegistrar.ExceptionCallback p2, NativeMethods.ExceptionRegistrar.ExceptionCallback p3, NativeMethods.ExceptionRegistrar.ExceptionCallback p4, NativeMethods.ExceptionRegistrar.ExceptionCallback p5);
        /// <summary>
        /// Throws a SystemException carrying the native message; there is no return path, so
        /// control leaves the callback only through the exception.
        /// </summary>
        private static void ThrowSystemException (string a) {
            throw new System.SystemException(a);
        }
        /// <summary>
        /// Throws an OutOfMemoryException with the native message, in the second registration slot.
        /// </summary>
        private static void ThrowOutOfMemoryException (string a) {
            throw new System.OutOfMemoryException(a);
        }
        /// <summary>
        /// Throws an IndexOutOfRangeException with the native message, in the third registration
        /// slot.
        /// </summary>
        private static void ThrowIndexOutOfRangeException (string a) {
            throw new System.IndexOutOfRangeException(a);
        }
        /// <summary>
        /// Throws a DivideByZeroException with the native message, in the fourth registration slot.
        /// </summary>
        private static void ThrowDivideByZeroException (string a) {
            throw new System.DivideByZeroException(a);
        }
        /// <summary>
        /// Throws an ArgumentOutOfRangeException built from the native string, in the fifth
        /// registration slot.
        /// </summary>
        private static void ThrowArgumentOutOfRangeException (string a) {
            throw new System.ArgumentOutOfRangeException(a);
        }
        /// <summary>
        /// Throws a NullReferenceException with the native message, in the sixth and last
        /// registration slot.
        /// </summary>
        private static void ThrowNullReferenceException (string a) {
            throw new System.NullReferenceException(a);
        }
        /// <summary>
        /// An explicit static constructor runs exactly once, just before the first instance is
        /// created, which here is the field initializer in NativeMethods. The delegates are created
        /// and stored first, because a null delegate would be marshaled as a null function pointer.
        /// </summary>
        static ExceptionRegistrar () {
            systemExceptionCallback = new NativeMethods.ExceptionRegistrar.ExceptionCallback(ThrowSystemException);
            outOfMemoryCallback = new NativeMethods.ExceptionRegistrar.ExceptionCallback(ThrowOutOfMemoryException);
            indexOutOfRangeCallback = new NativeMethods.ExceptionRegistrar.ExceptionCallback(ThrowIndexOutOfRangeException);
            divideByZeroCallback = new NativeMethods.ExceptionRegistrar.ExceptionCallback(ThrowDivideByZeroException);
            argumentOutOfRangeCallback = new NativeMethods.ExceptionRegistrar.ExceptionCallback(ThrowArgumentOutOfRangeException);
            nullReferenceCallback = new NativeMethods.ExceptionRegistrar.ExceptionCallback(ThrowNullReferenceException);
            // Passes the delegates in the same order as the extern declaration's six parameters;
            // swapping any two would make those native errors throw the wrong exception type.
            CSharp_SWIGRegisterExceptionCallbacks_SCS900DxfUnmanagedLib(systemExceptionCallback, outOfMemoryCallback, indexOutOfRangeCallback, divideByZeroCallback, argumentOutOfRangeCallback, nullReferenceCallback);
        }
        /// <summary>
        /// Exists so that NativeMethods can create an instance and, by doing so, run the static
        /// constructor.
        /// </summary>
        public ExceptionRegistrar () {}
        /// <summary>
        /// Callback shape shared by all six handlers: one string in, nothing back. The marshaller
        /// turns each delegate of this type into a native function pointer.
        /// </summary>
        public delegate void ExceptionCallback (string p0);
    }
}
