/*
 * Two PRO_POINT values in order, giving eight consecutive doubles in total.
 */
namespace ProDataIPC {
    
    
    public struct PRO_SEGMENT {
        
        public PRO_POINT Point1;
        
        public PRO_POINT Point2;
    }
}
