using System.Net;
using SytaDor.Connections;

namespace CPFormsControlsLib
{
    /// <summary>
    /// The program's main window as its child windows see it.
    /// </summary>
    public interface IMainFrm
    {
        MelderiaNetConnection SelectedConnection { get; set; }

        IPAddress LocalIpAddress { get; set; }

        void HandleUploadDownloadInProgress(object sender, UploadDownloadStateChangedEventArgs e);

        bool IsUploadDownloadProcessOpen();

        bool IsSiteWindowsOpen();
    }
}
