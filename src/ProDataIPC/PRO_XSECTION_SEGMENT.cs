/*
 * Pairs two PRO_XSECTION_POINT values, Point1 first and then Point2, as one value.
 */
namespace ProDataIPC {
    
    
    public struct PRO_XSECTION_SEGMENT {
        
        public PRO_XSECTION_POINT Point1;
        
        public PRO_XSECTION_POINT Point2;
    }
}
