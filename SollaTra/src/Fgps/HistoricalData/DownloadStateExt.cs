/*
 * Turns each historical-data download state into translated status text, looking up one fixed
 * resource key per state through Translator.Lang.GetString. The progress form shows the result as
 * its status label.
 */
using CPFormsControlsLib;
using SytaDor.Fgps;

namespace SollaTra.Fgps.HistoricalData
{
    public static class DownloadStateExt
    {
        public static string Description(this FgpsHistDataDownloadState state)
        {
            string ret = string.Empty;

            switch (state)
            {
                // Any value without a case, including a value outside the declared states, returns
                // an empty string instead of throwing, so the status label is just cleared.
                default:
                    break;
                case FgpsHistDataDownloadState.Initializing:
                    ret = Translator.Lang.GetString("@FgpsDataLogDownloadState_Initializing");
                    break;
                case FgpsHistDataDownloadState.Preparing:
                    ret = Translator.Lang.GetString("@FgpsDataLogDownloadState_Preparing");
                    break;
                case FgpsHistDataDownloadState.Downloading:
                    ret = Translator.Lang.GetString("@FgpsDataLogDownloadState_Downloading");
                    break;
                case FgpsHistDataDownloadState.Decoding:
                    ret = Translator.Lang.GetString("@FgpsDataLogDownloadState_Decoding");
                    break;
                case FgpsHistDataDownloadState.Exporting:
                    ret = Translator.Lang.GetString("@FgpsDataLogDownloadState_Exporting");
                    break;
                case FgpsHistDataDownloadState.Completed:
                    ret = Translator.Lang.GetString("@FgpsDataLogDownloadState_Completed");
                    break;
            }

            return ret;
        }
    }
}
