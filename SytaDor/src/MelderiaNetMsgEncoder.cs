/*
 * Turns a message into body bytes by running the shared field walk with writing primitives. Encode
 * starts a fresh stream and lets the message accept this visitor, so each field reaches Number,
 * Text, Bytes or Custom in order, then returns what was written. Each primitive hands back the
 * value it got, so the walk treats both directions alike.
 */
using System.IO;
using System.Reflection;
using Trident;

namespace SytaDor
{
    /// <summary>
    /// Writes the body of a message in the layout of MelderiaNetMsgFieldVisitor.
    /// </summary>
    public class MelderiaNetMsgEncoder : MelderiaNetMsgFieldVisitor
    {
        private MemoryStream output = new MemoryStream();

        protected override bool IsDecoding { get { return false; } }

        /// <summary>
        /// The body of the message, ready for the header.
        /// </summary>
        public byte[] Encode(MelderiaNetMsg msg)
        {
            output = new MemoryStream();
            msg.Accept(this);
            return output.ToArray();
        }

        protected override ulong Number(ulong value, int bytes)
        {
            // Bytes are written most significant first: 258 in width 2 writes 01 then 02, and bits
            // above the width are dropped.
            for (int shift = (bytes - 1) * 8; shift >= 0; shift -= 8)
            {
                output.WriteByte((byte)(value >> shift));
            }
            return value;
        }

        protected override string Text(string value)
        {
            Write(ByteShift.MelderiaUtf8.Encode(value));
            return value;
        }

        protected override byte[] Bytes(byte[] value)
        {
            // A null array never gets here, because the base walk writes a presence byte of 0 and
            // stops first.
            ByteShift.PutUint32(value.Length, output);
            Write(value);
            return value;
        }

        private void Write(byte[] bytes)
        {
            output.Write(bytes, 0, bytes.Length);
        }

        protected override void Custom(object value, MethodInfo encode, MethodInfo decode)
        {
            encode.Invoke(value, new object[] { output });
        }
    }
}
