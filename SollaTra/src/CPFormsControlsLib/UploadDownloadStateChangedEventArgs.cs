using System;

namespace CPFormsControlsLib
{
    /// <summary>
    /// A transfer of the given type started (true) or ended (false).
    /// </summary>
    public class UploadDownloadStateChangedEventArgs : EventArgs
    {
        public UploadDownloadStateChangedEventArgs(UploadDownloadType udType, bool isUploadingDownloading)
        {
            UdType = udType;
            IsUploadingDownloading = isUploadingDownloading;
        }

        public UploadDownloadType UdType { get; private set; }

        public bool IsUploadingDownloading { get; private set; }
    }
}
