/*
 * Keeps a running CRC-32: Update folds bytes into _crc through a 256-entry table built once, so
 * several buffers can be checked in order as one, and Reset starts over.
 */
namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// CRC-32 (the zip polynomial 0xEDB88320) of the bytes given since the last Reset.
    /// </summary>
    public class Crc32
    {
        private static readonly uint[] Table = BuildTable();
        private uint _crc;

        public long Value
        {
            get { return _crc; }
        }

        public void Reset()
        {
            _crc = 0;
        }

        public void Update(byte[] buffer)
        {
            // The register is inverted on entry and exit, so Value is always the finished CRC and
            // the next Update continues it; after Reset it starts from 0xFFFFFFFF.
            uint crc = ~_crc;
            foreach (byte b in buffer)
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            _crc = ~crc;
        }

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
