/// <summary>
/// Standard CRC-32: reflected polynomial 0xEDB88320, start and final xor 0xFFFFFFFF.
/// </summary>
public static class CRCCreator
{
    /// <summary>
    /// Built once, when the class is first used, with one entry for each byte value.
    /// </summary>
    private static readonly uint[] mTable = CreateTable();

    public static uint GetCrc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        for (int i = 0; i < data.Length; ++i)
        {
            // Each step folds one whole byte in with a single table lookup instead of eight bit
            // steps.
            crc = mTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
        }
        // An empty array leaves the start value untouched, so its result is 0.
        return crc ^ 0xFFFFFFFF;
    }

    private static uint[] CreateTable()
    {
        uint[] table = new uint[256];
        for (uint n = 0; n < 256; ++n)
        {
            uint c = n;
            for (int k = 0; k < 8; ++k)
            {
                c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            table[n] = c;
        }
        return table;
    }
}
