using System;
using System.Linq;

namespace SytaDor
{
    /// <summary>
    /// A 16-byte unique id: message ids, session ids, file ids. Two ids are equal when their bytes
    /// are.
    /// </summary>
    public class Tuuid : IMelderiaNetMsgElement, ICloneable
    {
        public const int LENGTH = 16;

        public byte[] val;

        public Tuuid()
        {
            val = Guid.NewGuid().ToByteArray();
        }

        public Tuuid(byte[] val)
        {
            // The array is kept, not copied, so later writes to it change this id.
            this.val = val;
        }

        public object Clone()
        {
            // Copies the bytes, so the clone and this id never share one array.
            return new Tuuid((byte[])val.Clone());
        }

        public override bool Equals(object obj)
        {
            Tuuid other = obj as Tuuid;
            return other != null && val.SequenceEqual(other.val);
        }

        public override int GetHashCode()
        {
            // Hashes on the first four bytes only, so equal ids hash alike; needs at least four
            // bytes.
            return BitConverter.ToInt32(val, 0);
        }

        public override string ToString()
        {
            // 16 bytes give 32 upper-case hex digits with no dashes.
            return BitConverter.ToString(val).Replace("-", "");
        }

        public void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
