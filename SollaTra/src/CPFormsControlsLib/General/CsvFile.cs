using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// Writes rows of texts as a comma-separated file (UTF-8), one line a row.
    /// </summary>
    public static class CsvFile
    {
        /// <summary>
        /// The date and time format of the times in the log views and their exported files.
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public static void Write(string path, IEnumerable<string[]> rows)
        {
            using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                foreach (string[] row in rows)
                {
                    writer.WriteLine(string.Join(",", row.Select(Escape)));
                }
            }
        }

        /// <summary>
        /// Quotes a field that holds a comma, a quote or a line break, doubling its quotes.
        /// </summary>
        private static string Escape(string field)
        {
            if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return field;
            }

            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
