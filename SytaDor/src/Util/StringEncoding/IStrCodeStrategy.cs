using System.IO;

namespace SytaDor.Util.StringEncoding
{
    /// <summary>
    /// Turns strings into bytes and reads them back from a stream.
    /// </summary>
    public interface IStrCodeStrategy
    {
        byte[] Encode(string input);

        string Decode(Stream ins);
    }
}
