/*
 * Reads a message body back into the fields of an existing message. Populate sets the byte source,
 * then the base class's field walk calls Number, Text, Bytes and Custom in field order. Each of
 * those reads the next value from the stream and returns it, ignoring the value it is passed. The
 * stream is the only state, so Populate has to run before the walk.
 */
using System.IO;
using System.Reflection;
using Trident;

namespace SytaDor
{
    /// <summary>
    /// Fills a message from a body in the layout of MelderiaNetMsgFieldVisitor.
    /// </summary>
    public class MelderiaNetMsgDecoder : MelderiaNetMsgFieldVisitor
    {
        private MemoryStream input = new MemoryStream();

        protected override bool IsDecoding { get { return true; } }

        /// <summary>
        /// Sets the body the next Accept reads; calling it again starts over.
        /// </summary>
        public void Populate(byte[] body)
        {
            input = new MemoryStream(body);
        }

        /// <summary>
        /// Bytes are read most significant first: for width 2 the bytes 01 02 give (1 &lt;&lt; 8) |
        /// 2 = 258. A body that ends early throws EndOfStreamException.
        /// </summary>
        protected override ulong Number(ulong value, int bytes)
        {
            ulong result = 0;
            for (int i = 0; i < bytes; i++)
            {
                int b = input.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                result = (result << 8) | (uint)b;
            }
            return result;
        }

        protected override string Text(string value)
        {
            return ByteShift.MelderiaUtf8.Decode(input);
        }

        protected override byte[] Bytes(byte[] value)
        {
            byte[] bytes = new byte[ByteShift.GetUint32(input)];
            ByteShift.ReadInput(input, bytes, 0, bytes.Length);
            return bytes;
        }

        protected override void Custom(object value, MethodInfo encode, MethodInfo decode)
        {
            decode.Invoke(value, new object[] { input });
        }
    }
}
