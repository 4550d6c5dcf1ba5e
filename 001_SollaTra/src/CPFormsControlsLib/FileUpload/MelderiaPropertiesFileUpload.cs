using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Uploads a properties-change file to the site (Site Control > Upload). It opens empty until
    /// the uploads job fills it.
    /// </summary>
    public class MelderiaPropertiesFileUpload : Form
    {
        private readonly MelderiaConnection connection;
        private readonly ulong siteVersion;

        public MelderiaPropertiesFileUpload(MelderiaConnection connection, ulong siteVersion)
        {
            this.connection = connection;
            this.siteVersion = siteVersion;
        }

        /// <summary>
        /// True when the uploaded file takes effect only after the site reboots.
        /// </summary>
        public bool IsRebootRequired { get; private set; }
    }
}
