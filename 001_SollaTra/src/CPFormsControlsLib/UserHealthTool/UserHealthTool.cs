using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.UserHealthTool
{
    /// <summary>
    /// The health of the users of one site (Site Control > User Health). It opens empty until the
    /// site control job fills it.
    /// </summary>
    public class UserHealthTool : Form
    {
        private readonly MelderiaNetConnection netConnection;
        private readonly int siteNumber;

        public UserHealthTool(MelderiaNetConnection netConnection, int siteNumber)
        {
            this.netConnection = netConnection;
            this.siteNumber = siteNumber;
        }
    }
}
