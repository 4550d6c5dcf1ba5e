/*
 * Turns MelderiaFgpsWindowFlags values into translated text. GetKeys lists the values the enum
 * defines, in the order Enum.GetValues returns them. Description keeps the defined flags that are
 * wholly set in a combined value and joins their texts. FlagDescription maps each known value to a
 * resource key and looks it up through Translator.Lang.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SytaDor.Fgps
{
    public static class MelderiaFgpsWindowFlagsExt
    {
        /// <summary>
        /// Every flag value, None first.
        /// </summary>
        public static IEnumerable<MelderiaFgpsWindowFlags> GetKeys()
        {
            return Enum.GetValues(typeof(MelderiaFgpsWindowFlags)).Cast<MelderiaFgpsWindowFlags>();
        }

        /// <summary>
        /// The text of each flag set, joined with " | "; None's text when no flag is set.
        /// </summary>
        public static string Description(this MelderiaFgpsWindowFlags flags)
        {
            // The test is for exactly None, so a combined value gets None's text only when it
            // equals None.
            if (flags == MelderiaFgpsWindowFlags.None)
            {
                return FlagDescription(MelderiaFgpsWindowFlags.None);
            }

            // A flag counts only when all of its bits are set. For example, DoNotReport combined
            // with Bsi gives their two texts joined by " | ", in GetKeys order. Bits that match no
            // defined flag are dropped, and a value made only of such bits gives an empty string.
            return string.Join(" | ", GetKeys().Where(flag => flag != MelderiaFgpsWindowFlags.None && (flags & flag) == flag).Select(FlagDescription));
        }

        private static string FlagDescription(MelderiaFgpsWindowFlags flag)
        {
            // A value with no case below keeps this empty text.
            string description = string.Empty;

            switch (flag)
            {
                case MelderiaFgpsWindowFlags.None:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_None");
                    break;
                case MelderiaFgpsWindowFlags.DoNotReport:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_DoNotReport");
                    break;
                case MelderiaFgpsWindowFlags.RadioInCall:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_RadioInCall");
                    break;
                case MelderiaFgpsWindowFlags.ReportOverrun:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_ReportOverrun");
                    break;
                case MelderiaFgpsWindowFlags.Bsi:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_Bsi");
                    break;
                case MelderiaFgpsWindowFlags.Interference:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_Interference");
                    break;
                case MelderiaFgpsWindowFlags.Reserved01:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_Reserved01");
                    break;
                case MelderiaFgpsWindowFlags.Reserved02:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_Reserved02");
                    break;
                case MelderiaFgpsWindowFlags.Reserved03:
                    description = Translator.Lang.GetString("@MelderiaFgpsWindowFlagsExt_Reserved03");
                    break;
            }

            return description;
        }
    }
}
