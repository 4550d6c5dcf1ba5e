/*
 * Debug message with opcode 1 that carries a 64-bit debug level.
 */
using System.IO;
using Trident;

namespace SytaDor.MelderiaDebug
{
    public class NdmSetDebugLevel : MelderiaDebugMessage
    {
        public const int OP_CODE = 1;

        public ulong DebugLevel;

        public override int OpCode
        {
            get { return OP_CODE;}
        }

        public override void Encode(Stream s)
        {
            // Len is set to 8, the size of the value body, before the base class writes its part.
            Len = 8;
            base.Encode(s);
            MemoryStream bytes = new MemoryStream();
            ByteShift.PutUint64(DebugLevel, bytes);
            // The CRC16-CCITT covers only the 8 value bytes and is appended after them, so 10
            // bytes follow the base output.
            ByteShift.PutUint16(ByteShift.GetCrc16CCITT(bytes.ToArray()), bytes);
            s.Write(bytes.ToArray(), 0, (int)bytes.Length);
        }

        public override void Decode(Stream s, int len)
        {
            base.Decode(s, len);
            DebugLevel = ByteShift.GetUint64(s);
        }
    }

}
