using System.IO;
using SytaDor.Util.StringEncoding;

namespace Trident
{
    /// <summary>
    /// ASCII text behind an 8-bit length, one byte per character.
    /// </summary>
    public static class StringByteShift
    {
        private static readonly IStrCodeStrategy strategy = new StrCodeStrategySmall(new StrCodeStrategyAscii());

        public static void PutString(string val, Stream s)
        {
            byte[] bytes = strategy.Encode(val ?? "");
            s.Write(bytes, 0, bytes.Length);
        }

        public static string GetString(Stream s)
        {
            return strategy.Decode(s);
        }
    }
}
