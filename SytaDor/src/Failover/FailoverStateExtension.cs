/*
 * Extension that gives translated text for a FailoverState. Active and Inactive each have their
 * own key. Every other value, including undefined casts, gets the Unknown key, so no value leaves
 * the switch without a lookup.
 */
using System.Text;
using SytaDor.Util;

namespace SytaDor.Failover
{
    #region Extension Method

    public static class FailoverStateExtension
    {
        public static string Description(this FailoverState failoverState)
        {
            string description = string.Empty;

            switch (failoverState)
            {
                case FailoverState.Active:
                    description = Translator.Lang.GetString("@FailoverStateExtension_Active");
                    break;

                case FailoverState.Inactive:
                    description = Translator.Lang.GetString("@FailoverStateExtension_Inactive");
                    break;

                default:
                    description = Translator.Lang.GetString("@FailoverStateExtension_Unknown");
                    break;
            }

            return description;
        }
    }

    #endregion
}
