/*
 * Wraps another string strategy and frames its bytes with a 16-bit length prefix. For example,
 * "hi" through a one-byte-per-character base gives a length of 2, so 4 bytes are produced.
 */
using System.IO;
using Trident;

namespace SytaDor.Util.StringEncoding
{
    public class StrCodeStrategyBig : IStrCodeStrategy
    {
        private IStrCodeStrategy baseStrategy;

        #region Constructor

        public StrCodeStrategyBig(IStrCodeStrategy baseStrategy)
        {
            this.baseStrategy = baseStrategy;
        }

        #endregion

        #region IStrCodeStrategy Members

        public byte[] Encode(string input)
        {
            var outs = new MemoryStream();
            byte[] outbuf = baseStrategy.Encode(input);
            ByteShift.PutUint16(outbuf.Length, outs);
            outs.Write(outbuf, 0, outbuf.Length);
            return outs.ToArray();
        }

        public string Decode(Stream ins)
        {
            int len = ByteShift.GetUint16(ins);
            var inbuf = new byte[len];
            ins.Read(inbuf, 0, len);
            // The base strategy decodes from a stream holding only the len bytes just read, so it
            // cannot read past the field.
            return baseStrategy.Decode(new MemoryStream(inbuf));
        }

        #endregion
    }
}
