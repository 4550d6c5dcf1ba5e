using System.IO;

namespace SytaDor.Util.StringEncoding
{
    /// <summary>
    /// Encoding system having 8-bit (i.e. 1 byte) header for string length
    /// </summary>
    public class StrCodeStrategySmall : IStrCodeStrategy
    {

        private IStrCodeStrategy baseStrategy;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseStrategy">The underline encoding system responsible for handling encoding/decoding string to byte[]</param>
        public StrCodeStrategySmall(IStrCodeStrategy baseStrategy)
        {
            this.baseStrategy = baseStrategy;
        }


        /// <summary>
        /// Encode string using Small strategy, that is, encode string length into a byte header.
        /// </summary>
        /// <param name="input">String to be encoded</param>
        /// <returns>Encoded byte array</returns>
        public byte[] Encode(string input)
        {
            MemoryStream ms = new MemoryStream();
            byte[] subEncoded = this.baseStrategy.Encode(input);
            // The length is cast to a byte, so encodings longer than 255 bytes are truncated in
            // the header; Decode would then read the wrong size.
            ms.WriteByte((byte)subEncoded.Length);
            ms.Write(subEncoded, 0, subEncoded.Length);
            return ms.ToArray();
        }


        /// <summary>
        /// Decode string using Small strategy, that is, read the string length from a byte header.
        /// </summary>
        /// <param name="ins">Stream to read the encoded string from</param>
        /// <returns>Decoded string</returns>
        public string Decode(Stream ins)
        {
            // Returns -1 at end of stream, and the array allocation then throws.
            int size = ins.ReadByte();

            byte[] buf = new byte[size];
            ins.Read(buf, 0, size);

            // The base strategy sees only these bytes, so it cannot read past the length that was
            // given.
            return this.baseStrategy.Decode(new MemoryStream(buf));
        }
    }
}
