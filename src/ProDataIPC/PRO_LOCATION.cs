/*
 * Three doubles, X, Y and Z, laid out sequentially in that order.
 */
namespace ProDataIPC {
    
    
    public struct PRO_LOCATION {
        
        public double X;
        
        public double Y;
        
        public double Z;
    }
}
