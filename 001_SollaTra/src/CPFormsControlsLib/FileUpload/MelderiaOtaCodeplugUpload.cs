using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.FileUpload
{
    /// <summary>
    /// Uploads a codeplug file for over-the-air programming (Site Control > Upload). It opens
    /// empty until the uploads job fills it.
    /// </summary>
    public class MelderiaOtaCodeplugUpload : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public MelderiaOtaCodeplugUpload(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }
    }
}
