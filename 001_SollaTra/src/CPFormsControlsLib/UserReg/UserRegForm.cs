using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.UserReg
{
    /// <summary>
    /// The site's user registrations (Settings > Users). It opens empty until the users job
    /// fills it.
    /// </summary>
    public class UserRegForm : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public UserRegForm(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }
    }
}
