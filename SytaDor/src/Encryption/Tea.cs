namespace SytaDor.Encryption
{
    /// <summary>
    /// The Tiny Encryption Algorithm (32 cycles) on one 8-byte block, big-endian words, with the
    /// key the controller and the program share for the login challenge.
    /// </summary>
    public class Tea
    {
        private const uint DELTA = 0x9E3779B9;
        private static readonly uint[] KEY = { 0x4D656C64, 0x65726961, 0x4379726C, 0x74726121 };

        public byte[] Encrypt(byte[] block)
        {
            uint v0 = Word(block, 0), v1 = Word(block, 4), sum = 0;
            for (int i = 0; i < 32; i++)
            {
                sum += DELTA;
                v0 += ((v1 << 4) + KEY[0]) ^ (v1 + sum) ^ ((v1 >> 5) + KEY[1]);
                v1 += ((v0 << 4) + KEY[2]) ^ (v0 + sum) ^ ((v0 >> 5) + KEY[3]);
            }
            byte[] result = new byte[8];
            PutWord(v0, result, 0);
            PutWord(v1, result, 4);
            return result;
        }

        private static uint Word(byte[] b, int off)
        {
            return (uint)(b[off] << 24 | b[off + 1] << 16 | b[off + 2] << 8 | b[off + 3]);
        }

        private static void PutWord(uint v, byte[] b, int off)
        {
            b[off] = (byte)(v >> 24);
            b[off + 1] = (byte)(v >> 16);
            b[off + 2] = (byte)(v >> 8);
            b[off + 3] = (byte)v;
        }
    }
}
