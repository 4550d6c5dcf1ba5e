using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Uploads a file for over-the-air programming of the radios (Site Control > Upload). It
    /// opens empty until the uploads job fills it.
    /// </summary>
    public class MelderiaOtaFileUpload : Form
    {
        public enum UPLOAD_TYPES
        {
            FIRMWARE,
            FREQUENCY_PROGRAMMING
        }

        private readonly MelderiaNetConnection netConnection;
        private readonly UPLOAD_TYPES uploadType;

        public MelderiaOtaFileUpload(MelderiaNetConnection netConnection, UPLOAD_TYPES uploadType)
        {
            this.netConnection = netConnection;
            this.uploadType = uploadType;
        }
    }
}
