namespace SCS900DxfUnmanaged {
    
    
    /// <summary>
    /// Wraps a native template editor. Instances made by the two public constructors own it and
    /// delete it on Dispose or finalization. The instance methods pass swigCPtr as is, which is
    /// zero after Dispose.
    /// </summary>
    public class TemplateEditor : System.IDisposable {
        
        /// <summary>
        /// Sides cross to the native side as their int values, LEFT 0 and RIGHT 1, so these numbers
        /// must not change.
        /// </summary>
        public enum ROAD_SIDE {
            
            LEFT = 0,
            
            RIGHT = 1,
        }
        
        private global::System.IntPtr swigCPtr;
        
        protected bool swigCMemOwn;
        
        /// <summary>
        /// cMemoryOwn decides whether Dispose deletes the native editor. Pass false for a pointer
        /// owned elsewhere.
        /// </summary>
        public TemplateEditor(global::System.IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = cPtr;
        }
        
        public static global::System.IntPtr getCPtr(TemplateEditor obj) {
            if ((obj != null)) {
                return obj.swigCPtr;
            }
            else {
                return global::System.IntPtr.Zero;
            }
        }
        
        ~TemplateEditor() {
            this.Dispose();
        }
        
        /// <summary>
        /// Ownership is dropped before the delete and the pointer zeroed after it. A repeated
        /// Dispose, or the finalizer after Dispose, therefore does nothing.
        /// </summary>
        public virtual void Dispose() {
            if (this.swigCPtr != global::System.IntPtr.Zero) {
                if (this.swigCMemOwn) {
                    this.swigCMemOwn = false;
                    NativeMethods.CSharp_delete_TemplateEditor(this.swigCPtr);
                }
            }
            this.swigCPtr = global::System.IntPtr.Zero;
            global::System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The station is a double here, while the index-based constructor below takes an int
        /// station. The template name crosses as a raw pointer, and a null wrapper passes a null
        /// pointer.
        /// </summary>
        public TemplateEditor(int projectKey, int typicalKey, double station, CStringWrapper1 templateName, int finishedGradeOnly, int applyLockedTemplates) : 
                this(NativeMethods.CSharp_new_TemplateEditor__SWIG_0(projectKey, typicalKey, station, CStringWrapper1.getCPtr(templateName), finishedGradeOnly, applyLockedTemplates), true) {
        }
        
        public TemplateEditor(int projectKey, int typicalKey, int station, int templateIndex, int applyLockedTemplates) : 
                this(NativeMethods.CSharp_new_TemplateEditor__SWIG_1(projectKey, typicalKey, station, templateIndex, applyLockedTemplates), true) {
        }
        
        /// <summary>
        /// Each get reads the native value afresh. Nothing is cached here.
        /// </summary>
        public static int m_roadwayIndex {
            get {
                return NativeMethods.CSharp_get_TemplateEditor_m_roadwayIndex();
            }
        }
        
        public static int m_finishedGradeType {
            get {
                return NativeMethods.CSharp_get_TemplateEditor_m_finishedGradeType();
            }
        }
        
        /// <summary>
        /// Each get returns a new wrapper that does not own the string. Disposing it never deletes
        /// the native extension text.
        /// </summary>
        public static CStringWrapper1 m_templateFileExt {
            get {
                return new CStringWrapper1(NativeMethods.CSharp_get_TemplateEditor_m_templateFileExt(), false);
            }
        }
        
        public static int GetNumberOfFinishedGradeTemplates(int typicalKey) {
            return NativeMethods.CSharp_TemplateEditor_GetNumberOfFinishedGradeTemplates(typicalKey);
        }
        
        /// <summary>
        /// Success comes back as the bool. The name wrapper is passed by pointer, and a null
        /// wrapper sends a null pointer.
        /// </summary>
        public static bool GetFinishedGradeTemplateStation(int projectKey, int typicalKey, out double station, CStringWrapper1 name, int index, int applyLockedTemplates) {
            return NativeMethods.CSharp_TemplateEditor_GetFinishedGradeTemplateStation(projectKey, typicalKey, out station, CStringWrapper1.getCPtr(name), index, applyLockedTemplates);
        }
        
        public static bool GetFirstTemplateStation(int projectKey, int typicalKey, out double station, CStringWrapper1 name, int next, int finishedGradeOnly) {
            return NativeMethods.CSharp_TemplateEditor_GetFirstTemplateStation(projectKey, typicalKey, out station, CStringWrapper1.getCPtr(name), next, finishedGradeOnly);
        }
        
        /// <summary>
        /// The current station goes in by value and the next one comes back through the out
        /// parameter. The bool result tells whether the call succeeded.
        /// </summary>
        public static bool GetNextTemplateStation(int projectKey, int typicalKey, double currentStation, out double nextStation, CStringWrapper1 name, int finishedGradeOnly, int applyLockedTemplates) {
            return NativeMethods.CSharp_TemplateEditor_GetNextTemplateStation(projectKey, typicalKey, currentStation, out nextStation, CStringWrapper1.getCPtr(name), finishedGradeOnly, applyLockedTemplates);
        }
        
        public static bool GetPreviousTemplateStation(int projectKey, int typicalKey, double currentStation, out double previousStation, CStringWrapper1 name, int finishedGradeOnly, int applyLockedTemplates) {
            return NativeMethods.CSharp_TemplateEditor_GetPreviousTemplateStation(projectKey, typicalKey, currentStation, out previousStation, CStringWrapper1.getCPtr(name), finishedGradeOnly, applyLockedTemplates);
        }
        
        public static int FinishedGradeTemplateExists(int projectKey, int typicalKey, double station, int multipleTemplates, int forceMarkerSliding, int applyLockedTemplates) {
            return NativeMethods.CSharp_TemplateEditor_FinishedGradeTemplateExists(projectKey, typicalKey, station, multipleTemplates, forceMarkerSliding, applyLockedTemplates);
        }
        
        /// <summary>
        /// The side is sent as its int value. A null name wrapper sends a null pointer.
        /// </summary>
        public bool InsertNode(ROAD_SIDE side, int index, double horizontalDistance, double verticalDistance, CStringWrapper1 name) {
            return NativeMethods.CSharp_TemplateEditor_InsertNode(this.swigCPtr, (int)side, index, horizontalDistance, verticalDistance, CStringWrapper1.getCPtr(name));
        }
        
        public bool DeleteNode(ROAD_SIDE side, int index) {
            return NativeMethods.CSharp_TemplateEditor_DeleteNode(this.swigCPtr, (int)side, index);
        }
        
        public void DeleteTemplate() {
            NativeMethods.CSharp_TemplateEditor_DeleteTemplate(this.swigCPtr);
        }
        
        public void DeleteNodes() {
            NativeMethods.CSharp_TemplateEditor_DeleteNodes(this.swigCPtr);
        }
        
        public void Reset() {
            NativeMethods.CSharp_TemplateEditor_Reset(this.swigCPtr);
        }
        
        public bool CopySide(ROAD_SIDE side) {
            return NativeMethods.CSharp_TemplateEditor_CopySide(this.swigCPtr, (int)side);
        }
        
        /// <summary>
        /// All four slopes are out parameters, so each is assigned whatever the native call leaves.
        /// </summary>
        public void GetCutFillSlopes(out double cutSlope, out double fillSlope, out double cooSlope, out double fillCooSlope) {
            NativeMethods.CSharp_TemplateEditor_GetCutFillSlopes(this.swigCPtr, out cutSlope, out fillSlope, out cooSlope, out fillCooSlope);
        }
        
        public void SaveCutTieSlopes(double station, double cut, double fill, double tie) {
            NativeMethods.CSharp_TemplateEditor_SaveCutTieSlopes(this.swigCPtr, station, cut, fill, tie);
        }
        
        public bool ExportTemplate(string fileName, string templateName, double stepIncrement) {
            return NativeMethods.CSharp_TemplateEditor_ExportTemplate(this.swigCPtr, fileName, templateName, stepIncrement);
        }
        
        public bool ImportTemplate(string fileName, string templateName) {
            return NativeMethods.CSharp_TemplateEditor_ImportTemplate(this.swigCPtr, fileName, templateName);
        }
        
        public void UpdateName(CStringWrapper1 name) {
            NativeMethods.CSharp_TemplateEditor_UpdateName(this.swigCPtr, CStringWrapper1.getCPtr(name));
        }
        
        /// <summary>
        /// Unlike m_templateFileExt, the returned wrapper owns its string. The caller should
        /// Dispose it, or the finalizer will delete it later.
        /// </summary>
        public CStringWrapper1 TemplateName() {
            return new CStringWrapper1(NativeMethods.CSharp_TemplateEditor_TemplateName(this.swigCPtr), true);
        }
        
        public int GetNodeIndexOnSide(ROAD_SIDE side, double horizontalDistance, double verticalDistance) {
            return NativeMethods.CSharp_TemplateEditor_GetNodeIndexOnSide(this.swigCPtr, (int)side, horizontalDistance, verticalDistance);
        }
        
        public int GetNodeCountForSide(ROAD_SIDE side) {
            return NativeMethods.CSharp_TemplateEditor_GetNodeCountForSide(this.swigCPtr, (int)side);
        }
    }
}
