using System.Windows.Forms;
using SytaDor;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// Tells the user that the controller did not take a request: the user lacks the privilege,
    /// the controller refused it (another NAK or an unexpected reply), or no reply came.
    /// </summary>
    internal static class RefusalMessage
    {
        public static void Show(IWin32Window owner, MelderiaNetMsg reply)
        {
            MessageBox.Show(owner, SiteControlReply.Describe(reply), Translator.Lang.GetString("@RefusalMessage_KEY_1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
