/*
 * Turns integer ids into strings read from an embedded resource stream and caches each result.
 * LookupString opens the resource on first use and reads the key scheme. For each id it seeks to
 * an offset taken from the id, reads a key if needed and a header word with length and flags,
 * decodes the bytes with PayloadDecoder and XORs them with the assembly's public key token when
 * there is one. It then decompresses them with Decompress if flagged and builds an 8-bit or UTF-16
 * string. All of this runs under a lock on the cache, which also guards the shared reader
 * position.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class ResourceStrings
{
    /// <summary>
    /// Opened on first use and closed once the cache holds 90 entries; null means the next miss
    /// reopens the resource.
    /// </summary>
    private static BinaryReader s_Reader;
    /// <summary>
    /// Set when the stream's first word gives a non-zero length; one key then serves every entry.
    /// </summary>
    private static byte[] s_SharedKey;
    /// <summary>
    /// Used only when there is no shared key; -1 means each entry carries its own key length.
    /// </summary>
    private static short s_KeyLength;
    private static byte[] s_PublicKeyToken;
    /// <summary>
    /// The capacity of 90 matches the count at which the reader is released.
    /// </summary>
    private static readonly Dictionary<int, string> s_Cache = new Dictionary<int, string>(90);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string LookupString(int ai_Id)
    {
        lock (s_Cache)
        {
            // The loop repeats only to follow redirect entries; every other path returns.
            while (true)
            {
                string ls_Value;
                if (s_Cache.TryGetValue(ai_Id, out ls_Value))
                {
                    return ls_Value;
                }

                if (s_Reader == null)
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    Stream stream = assembly.GetManifestResourceStream("\u2004\u2000\u2009\u200B\u2003\u2003\u200A\u2005\u2008\u2003\u2001\u2008\u2003\u2004");
                    s_Reader = new BinaryReader(stream);
                    // After the XOR, zero means there is no shared key and a second word gives a
                    // fixed per-entry key length.
                    short sharedKeyLength = (short)(s_Reader.ReadInt16() ^ 2064);
                    if (sharedKeyLength == 0)
                    {
                        s_KeyLength = (short)(s_Reader.ReadInt16() ^ 24185);
                    }
                    else
                    {
                        s_SharedKey = s_Reader.ReadBytes(sharedKeyLength);
                    }
                    AssemblyName assemblyName;
                    try
                    {
                        assemblyName = assembly.GetName();
                    }
                    catch
                    {
                        assemblyName = new AssemblyName(assembly.FullName);
                    }
                    s_PublicKeyToken = assemblyName.GetPublicKeyToken();
                    // An empty token becomes null so that the token XOR pass below is skipped.
                    if (s_PublicKeyToken != null && s_PublicKeyToken.Length == 0)
                    {
                        s_PublicKeyToken = null;
                    }
                }

                // The id, XORed with a constant, is the absolute stream offset of the entry.
                int position = ai_Id ^ -917793008;
                s_Reader.BaseStream.Position = position;

                byte[] key;
                if (s_SharedKey != null)
                {
                    key = s_SharedKey;
                }
                else
                {
                    short keyLength;
                    if (s_KeyLength == -1)
                    {
                        keyLength = (short)(s_Reader.ReadInt16() ^ -6937 ^ position);
                    }
                    else
                    {
                        keyLength = s_KeyLength;
                    }
                    if (keyLength == 0)
                    {
                        key = null;
                    }
                    else
                    {
                        key = s_Reader.ReadBytes(keyLength);
                    }
                }

                int header = s_Reader.ReadInt32() ^ position ^ 1349325117;
                // A header of -2 marks a redirect: the next four bytes, reordered and XORed, give
                // another id and the loop starts again, so the value is cached under that final id
                // rather than the requested one.
                if (header == -2)
                {
                    byte[] redirect = s_Reader.ReadBytes(4);
                    ai_Id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -1349325117;
                    continue;
                }

                // The top bit marks 8-bit text, the next bit marks compression and the low 30 bits
                // give the stored byte count, e.g. 0x80000005 means 5 uncompressed 8-bit bytes.
                bool isAscii = (header & int.MinValue) != 0;
                bool isCompressed = (header & 1073741824) != 0;
                int length = header & 1073741823;
                byte[] data = PayloadDecoder.DecodePayload(key, s_Reader.ReadBytes(length));
                if (s_PublicKeyToken != null)
                {
                    for (int index = 0; index < length; index++)
                    {
                        // Token bytes repeat every 8 positions, each rotated left by 3 bits, e.g.
                        // 0x21 becomes 0x09.
                        byte tokenByte = s_PublicKeyToken[index & 7];
                        tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
                        data[index] = (byte)(data[index] ^ tokenByte);
                    }
                }

                byte[] text;
                int textLength;
                if (!isCompressed)
                {
                    text = data;
                    textLength = length;
                }
                else
                {
                    // The first four bytes give the output length, with bytes 0 to 3 holding bits
                    // 16, 24, 0 and 8; the compressed stream starts at offset 4.
                    textLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                    text = new byte[textLength];
                    Decompress(data, 4, text);
                }

                if (isAscii)
                {
                    char[] chars = new char[textLength];
                    for (int index = 0; index < textLength; index++)
                    {
                        // Each byte becomes the char with the same code, so only codes 0 to 255
                        // can appear.
                        chars[index] = (char)text[index];
                    }
                    ls_Value = new string(chars);
                }
                else
                {
                    ls_Value = Encoding.Unicode.GetString(text, 0, text.Length);
                }

                ls_Value = string.Intern(ls_Value);
                s_Cache.Add(ai_Id, ls_Value);
                // After 90 distinct entries the stream and keys are released; a later miss reopens
                // the resource and reads its header again.
                if (s_Cache.Count == 90)
                {
                    s_Reader.Close();
                    s_Reader = null;
                    s_PublicKeyToken = null;
                    s_SharedKey = null;
                }
                return ls_Value;
            }
        }
    }

    /// <summary>
    /// Reads one flag byte per eight tokens, lowest bit first: a clear bit copies one literal byte
    /// and a set bit reads a two-byte back-reference. In that reference the top 6 bits of the first
    /// byte give the count minus 3 and the low 10 bits of the pair give the distance, e.g. 0x08
    /// 0x05 copies 5 bytes from 5 back. It returns -1 when a distance reaches before the start, 0
    /// otherwise.
    /// </summary>
    private static int Decompress(byte[] source, int offset, byte[] target)
    {
        int written = 0;
        int flags = 0;
        int mask = 128;
        int length = target.Length;
        while (written < length)
        {
            if ((mask = mask << 1) == 256)
            {
                mask = 1;
                flags = source[offset++];
            }
            if ((flags & mask) != 0)
            {
                int count = (source[offset] >> 2) + 3;
                int distance = (source[offset] << 8 | source[offset + 1]) & 1023;
                offset += 2;
                int from = written - distance;
                if (from < 0)
                {
                    return -1;
                }
                // The copy goes one byte at a time so that an overlapping run repeats recent
                // output; it stops early once the target is full.
                while ((count = count - 1) >= 0 && written < length)
                {
                    target[written++] = target[from++];
                }
            }
            else
            {
                target[written++] = source[offset++];
            }
        }
        return 0;
    }
}
