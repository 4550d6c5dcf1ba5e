using System.Collections.Generic;
using System.IO;

namespace SytaDor.Features.Disconnected
{
    /// <summary>
    /// What the program keeps of the controllers on disk, under its own folder, so that it can be
    /// shown while no controller is connected.
    /// </summary>
    public class CpDeviceInfoCache
    {
        /// <summary>
        /// The features of each device are kept in a file of this folder, named after the device,
        /// as the NAME=value lines of the feature properties.
        /// </summary>
        private const string FEATURES_FOLDER_NAME = "DeviceFeatures";
        private const string FEATURES_FILE_EXTENSION = ".txt";

        public CpDeviceInfoCache(string path)
        {
            OutputFolder = path;
        }

        /// <summary>
        /// The folder files about the controllers are written to.
        /// </summary>
        public string OutputFolder { get; private set; }

        /// <summary>
        /// Keeps the features of a device, replacing what was kept of it before.
        /// </summary>
        public void SaveFeatures(string deviceName, MelderiaFeatureProperties features)
        {
            string folder = Path.Combine(OutputFolder, FEATURES_FOLDER_NAME);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, deviceName + FEATURES_FILE_EXTENSION), features.Encode());
        }

        /// <summary>
        /// The features kept of each device, by device name; empty when none were kept.
        /// </summary>
        public Dictionary<string, MelderiaFeatureProperties> LoadFeatures()
        {
            Dictionary<string, MelderiaFeatureProperties> devices = new Dictionary<string, MelderiaFeatureProperties>();
            string folder = Path.Combine(OutputFolder, FEATURES_FOLDER_NAME);
            if (Directory.Exists(folder))
            {
                MelderiaFeatureFactory factory = new MelderiaFeatureFactory();
                foreach (string file in Directory.GetFiles(folder, "*" + FEATURES_FILE_EXTENSION))
                {
                    MelderiaFeatureProperties features = new MelderiaFeatureProperties();
                    features.PropertiesDict = factory.GetFeaturesFromMelderiaPropStr(File.ReadAllText(file));
                    devices.Add(Path.GetFileNameWithoutExtension(file), features);
                }
            }
            return devices;
        }
    }
}
