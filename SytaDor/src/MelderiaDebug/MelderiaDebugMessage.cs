using System.IO;
using Trident;

namespace SytaDor.MelderiaDebug
{
    /// <summary>
    /// A message of the controller's debug channel: a header of the 16-bit debug opcode and the
    /// 16-bit body length (Len), then the body of the subclass.
    /// </summary>
    public abstract class MelderiaDebugMessage
    {
        public abstract int OpCode { get; }

        public int Len { get; set; }

        public virtual void Encode(Stream s)
        {
            ByteShift.PutUint16(OpCode, s);
            ByteShift.PutUint16(Len, s);
        }

        /// <summary>
        /// Reads the body of a message whose header has been read; len is the body length.
        /// </summary>
        public virtual void Decode(Stream s, int len)
        {
            Len = len;
        }
    }
}
