/*
 * Maps the four RepeaterStatus values named in the switch to localized strings, one lookup key
 * each, through a Description extension method.
 */
using System.Text;

namespace SytaDor.rtd
{
    public static class RepeaterStatusExtension
    {
        public static string Description( this RepeaterStatus status )
        {
            // Starts empty, so any status without a case below returns an empty string rather than
            // throwing.
            string value = string.Empty;
            switch ( status )
            {

                case RepeaterStatus.PM_PS_DISABLED:
                    value = Translator.Lang.GetString( "@RepeaterStatusExtension_KEY_1" );
                    break;

                case RepeaterStatus.PM_PS_ENABLED:
                    value = Translator.Lang.GetString( "@RepeaterStatusExtension_KEY_2" );
                    break;

                case RepeaterStatus.PM_PS_KNOCKED_DOWN:
                    value = Translator.Lang.GetString( "@RepeaterStatusExtension_KEY_3" );
                    break;

                case RepeaterStatus.PM_PS_LOCKED:
                    value = Translator.Lang.GetString( "@RepeaterStatusExtension_KEY_4" );
                    break;
            }
            return value;
        }

    }
}
