using System.Threading;
using SytaDor;
using SytaDor.Connections;
using SytaDor.FileXfer;
using Trident;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// A file the site sends when asked: it answers the request with the file's header, then the
    /// file is downloaded block by block.
    /// </summary>
    public static class SiteFileDownload
    {
        /// <summary>
        /// The downloaded file, which the caller disposes; null when no file came. reply is the
        /// site's answer to the request: the header, a NAK, or null when nothing came in time.
        /// </summary>
        public static TempFile Download(MelderiaConnection connection, MelderiaNetMsg request, out MelderiaNetMsg reply)
        {
            reply = new CyritraTrans(connection).SendWait(request);
            CyritraFileXferHdr header = reply as CyritraFileXferHdr;
            if (header == null)
            {
                return null;
            }

            using (ManualResetEventSlim completed = new ManualResetEventSlim())
            using (FileTransfer transfer = new FileTransfer(connection, header, FileTransfer.FILE_DEST_TYPES.TempFile))
            {
                transfer.TransferCompleted += () => completed.Set();
                transfer.Start();
                completed.Wait();
                return transfer.TransferSuccessful ? transfer.DownloadTempFile : null;
            }
        }
    }
}
