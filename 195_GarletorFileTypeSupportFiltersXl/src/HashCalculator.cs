/// <summary>
/// Hashes a string by XORing each character into a fixed seed, then multiplying, with uint
/// wraparound; null returns 0.
/// </summary>
internal sealed class HashCalculator
{
    internal static uint ComputeStringHash(string s)
    {
        uint num = 0;
        if (s != null)
        {
            num = 2166136261u;
            for (int i = 0; i < s.Length; i++)
            {
                num = (s[i] ^ num) * 16777619u;
            }
        }
        return num;
    }
}
