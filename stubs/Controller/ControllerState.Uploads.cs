// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ControllerStandIn
{
    /// <summary>
    /// What becomes of the uploaded files: OTA files queued for the radios, controller firmware
    /// listed, removed and run, properties-change files applied to the configuration.
    /// </summary>
    public partial class ControllerState
    {
        /// <summary>
        /// The OTA firmware and frequency files queued for the radios, in queue order.
        /// </summary>
        public List<string> OtaQueue { get; } = new List<string>();

        /// <summary>
        /// The OTA codeplug files queued for the radios, in queue order.
        /// </summary>
        public List<string> OtaCodeplugQueue { get; } = new List<string>();

        /// <summary>
        /// The firmware file the controller was last upgraded to.
        /// </summary>
        public string RunningFirmware { get; set; }

        public UploadedFile FindUpload(int fileType, string fileName)
        {
            lock (UploadedFiles)
            {
                return UploadedFiles.FirstOrDefault(f => f.FileType == fileType && f.FileName == fileName);
            }
        }

        public List<string> UploadNames(int fileType)
        {
            lock (UploadedFiles)
            {
                return UploadedFiles.Where(f => f.FileType == fileType).Select(f => f.FileName).ToList();
            }
        }

        public bool RemoveUpload(int fileType, string fileName)
        {
            lock (UploadedFiles)
            {
                return UploadedFiles.RemoveAll(f => f.FileType == fileType && f.FileName == fileName) > 0;
            }
        }

        /// <summary>
        /// Applies a properties-change file (NAME=value lines) to the configuration; true when a
        /// value changed, which takes effect only after a reboot.
        /// </summary>
        public bool ApplyProperties(byte[] content)
        {
            bool isChanged = false;
            foreach (string line in Encoding.UTF8.GetString(content).Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    string name = line.Substring(0, equals).Trim();
                    string value = line.Substring(equals + 1).Trim();
                    string old;
                    if (!Config.TryGetValue(name, out old) || old != value)
                    {
                        Config[name] = value;
                        isChanged = true;
                    }
                }
            }
            return isChanged;
        }
    }
}
