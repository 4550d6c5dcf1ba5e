using System;

namespace CPFormsControlsLib
{
    /// <summary>
    /// A window that transfers files with a site and reports when a transfer starts and ends.
    /// </summary>
    public interface IUploadDownload
    {
        event EventHandler<UploadDownloadStateChangedEventArgs> UploadDownloadStateChange;
    }
}
