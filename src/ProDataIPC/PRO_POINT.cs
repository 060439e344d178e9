/*
 * Holds X, Y, Z as in PRO_LOCATION, with a Station double added after them.
 */
namespace ProDataIPC {
    
    
    public struct PRO_POINT {
        
        public double X;
        
        public double Y;
        
        public double Z;
        
        public double Station;
    }
}
