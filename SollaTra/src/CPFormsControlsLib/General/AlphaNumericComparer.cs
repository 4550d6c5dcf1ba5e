/*
 * Compares two strings run by run, where a run is a stretch of digits or of other characters. A
 * pair of digit runs is compared by numeric value; any other pair is compared as text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// Orders text with its runs of digits taken as numbers, so "Site 9" comes before "Site 10".
    /// Other runs compare culture-sensitively, ignoring case.
    /// </summary>
    public class AlphaNumericComparer : IComparer<string>
    {
        /// <summary>
        /// Every character falls into exactly one run, and digit runs alternate with non-digit
        /// runs.
        /// </summary>
        private static readonly Regex runs = new Regex(@"\d+|\D+");

        public int Compare(string x, string y)
        {
            MatchCollection xRuns = runs.Matches(x ?? string.Empty);
            MatchCollection yRuns = runs.Matches(y ?? string.Empty);

            for (int i = 0; i < xRuns.Count && i < yRuns.Count; i++)
            {
                string xRun = xRuns[i].Value;
                string yRun = yRuns[i].Value;
                int result;

                if (char.IsDigit(xRun[0]) && char.IsDigit(yRun[0]))
                {
                    // Numbers are never parsed, so runs of any length cannot overflow. After the
                    // zeros are trimmed, the longer run is the larger number. For example, "007"
                    // against "10" becomes "7" against "10", and length 1 against 2 puts it first.
                    string xNumber = xRun.TrimStart('0');
                    string yNumber = yRun.TrimStart('0');
                    result = xNumber.Length != yNumber.Length
                        ? xNumber.Length.CompareTo(yNumber.Length)
                        : string.CompareOrdinal(xNumber, yNumber);
                }
                else
                {
                    result = string.Compare(xRun, yRun, StringComparison.CurrentCultureIgnoreCase);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // If all shared runs are equal, the string with fewer runs sorts first. A null string
            // counts as empty.
            return xRuns.Count.CompareTo(yRuns.Count);
        }
    }
}
