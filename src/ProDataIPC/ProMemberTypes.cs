/*
 * Numbers the kinds of value a member can carry: scalars and strings at 0–4, arrays at 5–11 and
 * polyseg structures at 12–14, each value used once. Int is 0, so an unset field reads as Int.
 */
namespace ProDataIPC {
    
    
    public enum ProMemberTypes {
        
        Int = 0,
        
        Double = 1,
        
        Sbyte = 2,
        
        Bool = 3,
        
        String = 4,
        
        ByteArray = 5,
        
        DoubleArray = 6,
        
        IntArray = 7,
        
        LocationArray = 8,
        
        ProSegmentArray = 9,
        
        ProXSectionSegmentArray = 10,
        
        ProXSectionPolylineArray = 11,
        
        PolysegNode = 12,
        
        PolysegHeader = 13,
        
        PolysegSegment = 14,
    }
}
