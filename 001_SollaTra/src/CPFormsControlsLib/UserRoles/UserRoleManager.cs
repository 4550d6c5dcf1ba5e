using System.Windows.Forms;
using SytaDor.Connections;

namespace CPFormsControlsLib.UserRoles
{
    /// <summary>
    /// The roles of the site's users (Site Control > User Roles). It opens empty until the users
    /// job fills it.
    /// </summary>
    public class UserRoleManager : Form
    {
        private readonly MelderiaNetConnection netConnection;

        public UserRoleManager(MelderiaNetConnection netConnection)
        {
            this.netConnection = netConnection;
        }
    }
}
