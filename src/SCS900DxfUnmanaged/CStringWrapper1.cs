/*
 * Wraps a pointer to a native string object together with a flag saying whether this wrapper owns
 * it. The parameterless and string constructors create the object natively and take ownership. The
 * pointer constructor and CreateNullPointer use the flag they are given. Dispose, whether called
 * directly or from the finalizer, deletes only an owned non-zero pointer and then zeroes it.
 */
namespace SCS900DxfUnmanaged {
    
    
    public class CStringWrapper1 : System.IDisposable {
        
        private global::System.IntPtr swigCPtr;
        
        protected bool swigCMemOwn;
        
        public bool IsNullPointer() {
            return (this.swigCPtr == global::System.IntPtr.Zero);
        }
        
        public bool IsPointerOwner() {
            return this.swigCMemOwn;
        }
        
        /// <summary>
        /// After this call, Dispose zeroes the pointer without deleting the object.
        /// </summary>
        public void GiveUpPointerOwnership() {
            this.swigCMemOwn = false;
        }
        
        public static CStringWrapper1 CreateNullPointer() {
            return new CStringWrapper1(global::System.IntPtr.Zero, false);
        }
        
        public CStringWrapper1(global::System.IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = cPtr;
        }
        
        /// <summary>
        /// A null wrapper gives IntPtr.Zero.
        /// </summary>
        public static global::System.IntPtr getCPtr(CStringWrapper1 obj) {
            if ((obj != null)) {
                return obj.swigCPtr;
            }
            else {
                return global::System.IntPtr.Zero;
            }
        }
        
        ~CStringWrapper1() {
            this.Dispose();
        }
        
        /// <summary>
        /// Clearing the flag before deleting keeps a second Dispose from deleting twice.
        /// </summary>
        public virtual void Dispose() {
            if (this.swigCPtr != global::System.IntPtr.Zero) {
                if (this.swigCMemOwn) {
                    this.swigCMemOwn = false;
                    NativeMethods.CSharp_delete_CStringWrapper1(this.swigCPtr);
                }
            }
            this.swigCPtr = global::System.IntPtr.Zero;
            global::System.GC.SuppressFinalize(this);
        }
        
        public CStringWrapper1() : 
                this(NativeMethods.CSharp_new_CStringWrapper1__SWIG_0(), true) {
        }
        
        public CStringWrapper1(string text) : 
                this(NativeMethods.CSharp_new_CStringWrapper1__SWIG_1(text), true) {
        }
        
        /// <summary>
        /// Reads the native result as UTF-16 text.
        /// </summary>
        public string GetText() {
            return global::System.Runtime.InteropServices.Marshal.PtrToStringUni(NativeMethods.CSharp_CStringWrapper1_GetText(this.swigCPtr));
        }
        
        public void SetText(string text) {
            NativeMethods.CSharp_CStringWrapper1_SetText(this.swigCPtr, text);
        }
    }
}
