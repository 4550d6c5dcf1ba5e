/*
 * Gives fixed English text for diagnostic log levels, with no translation lookup.
 */
using System.ComponentModel;
using SytaDor.Util;

namespace SytaDor.Util.ComEnum
{
    public static class DiagLogLevelEnumExtension
    {
        /// <summary>
        /// Just convert the DiagnosticLogLevel to string
        /// </summary>
        /// <param name="diagLevel"></param>
        /// <returns></returns>
        public static string Description(this DiagnosticLogLevel diagLevel)
        {
            string description = string.Empty;

            switch (diagLevel)
            {
                // The four named cases return text equal to their member names. Because the text
                // is written out, it stays the same if the members are renamed.
                case DiagnosticLogLevel.None:
                    description = "None";
                    break;
                case DiagnosticLogLevel.Error:
                    description = "Error";
                    break;
                case DiagnosticLogLevel.Warning:
                    description = "Warning";
                    break;
                case DiagnosticLogLevel.Debug:
                    description = "Debug";
                    break;
                // Other values fall back to Enum.ToString, which gives a member's name, or for an
                // undefined value its number as digits.
                default:
                    description = diagLevel.ToString();
                    break;
            }

            return description;
        }
    }
}
