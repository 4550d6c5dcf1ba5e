using SollaTra.Annotations;
using SollaTra.Fgps.HistoricalData;

namespace SollaTra.Fgps.HistoricalData
{
    /// <summary>
    /// Enumerator used by the FgpsHistDataEnumeration for setting the current FGPS request status for exporting fgps historical data of a repeater.
    /// Be noted, the export process may/will be in multiple steps, according to given day count.
    ///    The UI uses these states for the downloading process control.
    /// </summary>
    public enum FgpsHistDataDownloadState
    {
        /// <summary>
        /// States advance in declaration order from Initializing to Completed, and the UI drives
        /// the download controls from the current state.
        /// </summary>
        Initializing,           //Process is just been initializing
        Preparing,              //Export file is in preparation process
        Downloading,            //The download process just begun.
        /// <summary>
        /// Decoding repeats until the last part of the list has been handled, because an export can
        /// span several steps.
        /// </summary>
        Decoding,               //The list has been finished downloading and we need to decode it, until we get to the last part.
        Exporting,              //Waiting for the conversion export prcoess to be completed.
        Completed               //Export process has been completed, user can open the file.
    }
}
