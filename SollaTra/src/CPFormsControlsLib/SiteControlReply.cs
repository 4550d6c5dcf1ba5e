using SytaDor;

namespace CPFormsControlsLib
{
    /// <summary>
    /// The text, for the status line of the site control windows and for RefusalMessage, of a
    /// request that did not get the reply it asked for.
    /// </summary>
    internal static class SiteControlReply
    {
        /// <summary>
        /// NakReasonCode of a request the user's role may not make.
        /// </summary>
        public const int NAK_NO_PRIVILEGE = 12;

        /// <summary>
        /// True for a refusal for the user's role.
        /// </summary>
        public static bool IsNoPrivilege(MelderiaNetMsg reply)
        {
            return reply is CyritraNak && ((CyritraNak)reply).NakReasonCode == NAK_NO_PRIVILEGE;
        }

        /// <summary>
        /// No reply, a refusal for the user's role, or another refusal.
        /// </summary>
        public static string Describe(MelderiaNetMsg reply)
        {
            if (reply == null)
            {
                return Translator.Lang.GetString("@SiteControlReply_KEY_1");
            }
            if (IsNoPrivilege(reply))
            {
                return Translator.Lang.GetString("@SiteControlReply_KEY_2");
            }
            return Translator.Lang.GetString("@SiteControlReply_KEY_3");
        }
    }
}
