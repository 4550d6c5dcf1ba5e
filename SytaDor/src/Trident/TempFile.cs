using System;
using System.IO;

namespace Trident
{
    /// <summary>
    /// A file in the system's temporary folder that is deleted on Dispose.
    /// </summary>
    public class TempFile : IDisposable
    {
        public string FilePath { get; private set; }

        public TempFile()
        {
            FilePath = Path.GetTempFileName();
        }

        public void Dispose()
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }
    }
}
