/// <summary>
/// Decodes data in place and returns that same array: each byte is XORed with key[1], the previous
/// input byte plus 3, and one byte of a linear congruential state seeded from key[0], key[2] and
/// the length, which yields two bytes per step.
/// </summary>
internal static class PayloadDecoder
{
    public static byte[] DecodePayload(byte[] key, byte[] data)
    {
        byte seed = key[1];
        int length = data.Length;
        byte previous = (byte)(length + 11 ^ seed + 7);
        uint state = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        ushort random = 0;
        for (int index = 0; index < length; index++)
        {
            if ((index & 1) == 0)
            {
                state = state * 214013u + 2531011u;
                random = (ushort)(state >> 16);
            }
            byte low = (byte)random;
            random >>= 8;
            byte current = data[index];
            data[index] = (byte)(current ^ seed ^ previous + 3 ^ low);
            previous = current;
        }
        return data;
    }
}
