/// <summary>
/// Returns the text with each character XORed by the key's low 16 bits; repeating with the same key
/// restores it.
/// </summary>
internal sealed class XorTextTransform {
    
    public static string ApplyXor(string text, int key) {
        char[] r = text.ToCharArray();
        for (int i = text.Length; i-- > 0; ) {
            r[i] = ((char)((r[i] ^ key)));
        }
        return new string(r);
    }
}
