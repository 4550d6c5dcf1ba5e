/*
 * Encodes strings with the derived class's Encoding. Decode reads the stream to its end and
 * decodes all of those bytes as one string, so anything after the string in the stream is consumed
 * too.
 */
using System.Text;

namespace SytaDor.Util.StringEncoding
{
    public abstract class StrCodeStrategyCharset : IStrCodeStrategy
    {
        public byte[] Encode(string input)
        {
            return Encoder.GetBytes(input);
        }

        public string Decode(System.IO.Stream ins)
        {
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            int c;
            while ((c = ins.ReadByte()) != -1)
            {
                mem.WriteByte((byte)c);
            }
            return Encoder.GetString(mem.ToArray());
        }

        public abstract Encoding Encoder { get; }
    }
}
