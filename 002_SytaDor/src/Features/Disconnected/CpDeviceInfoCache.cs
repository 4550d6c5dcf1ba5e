using System.IO;

namespace SytaDor.Features.Disconnected
{
    /// <summary>
    /// What the program keeps of the controllers on disk, under its own folder, so that it can be
    /// shown while no controller is connected.
    /// </summary>
    public class CpDeviceInfoCache
    {
        public CpDeviceInfoCache(string path)
        {
            OutputFolder = path;
        }

        /// <summary>
        /// The folder files about the controllers are written to.
        /// </summary>
        public string OutputFolder { get; private set; }
    }
}
