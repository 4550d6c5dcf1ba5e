/*
 * Holds the outcome of comparing two paths as a ReportResults code plus the two paths involved.
 * The one-argument constructor leaves both paths empty, so Description then prints them blank.
 */
using Trident;
using SytaDor.Util;

namespace SytaDor.Compression
{
    public class NmComparerReport
    {
        public enum ReportResults
        {
            COMPLETED_SUCCESSFULLY = 0,
            DIRECTORY_DOES_NOT_EXIST = 1,
            DIRECTORY_NAME_MISMATCH = 2,
            DIRECTORY_COUNT_MISMATCH = 3,
            DIRECTORY_FILE_COUNT_MISMATCH = 4,
            FILE_NAME_MISMATCH = 5,
            FILE_SIZE_MISMATCH = 6,
            FILE_HASH_MISMATCH = 7
        }
        private string path1 = string.Empty;
        private string path2 = string.Empty;

        public ReportResults Results { get; set; }
        public string Description
        {
            get
            {
                // The enum formats by member name: FILE_SIZE_MISMATCH with paths a and b gives
                // "FILE_SIZE_MISMATCH, Path1: a, Path2: b".
                return string.Format("{0}, Path1: {1}, Path2: {2}", Results, path1, path2);
            }
        }
        public NmComparerReport(ReportResults results)
        {
            Results = results;
        }
        public NmComparerReport(ReportResults results, string path1, string path2)
        {
            Results = results;
            this.path1 = path1;
            this.path2 = path2;
        }
    }
}
