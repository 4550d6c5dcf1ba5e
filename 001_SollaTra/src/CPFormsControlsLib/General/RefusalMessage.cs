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
        /// <summary>
        /// NAK reason code for a user without the privilege.
        /// </summary>
        public const int NAK_REASON_NO_PRIVILEGE = 12;

        public static void Show(IWin32Window owner, MelderiaNetMsg reply)
        {
            CyritraNak nak = reply as CyritraNak;
            string text;
            if (nak != null && nak.NakReasonCode == NAK_REASON_NO_PRIVILEGE)
            {
                text = Translator.Lang.GetString("@RefusalMessage_KEY_2");
            }
            else if (reply != null)
            {
                text = Translator.Lang.GetString("@RefusalMessage_KEY_3");
            }
            else
            {
                text = Translator.Lang.GetString("@RefusalMessage_KEY_4");
            }
            MessageBox.Show(owner, text, Translator.Lang.GetString("@RefusalMessage_KEY_1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
