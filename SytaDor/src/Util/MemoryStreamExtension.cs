using System.IO;

namespace SytaDor.Util
{
    public static class MemoryStreamExtension
    {
        public static void Write(this Stream stream, byte[] buffer)
        {
            // Needed on .NET 4.0, where MemoryStream has no single-argument Write;
            // MelderiaFeaturesFile.Encode calls it on any Stream.
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
