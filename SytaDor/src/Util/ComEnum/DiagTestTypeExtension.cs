/*
 * Builds a localized description by inserting the test type's integer value into a format string.
 */
using System.Text;

namespace SytaDor.Util.ComEnum
{
    public static class DiagTestTypeExtension
    {
        public static string Description( this DiagTestType testType )
        {
            return string.Format(Translator.Lang.GetString("@SystemHealthIssue"), (int)testType);
        }
    }
}
