using System.IO;
using SytaDor.Connections;
using Trident;

namespace SytaDor.FileXfer
{
    /// <summary>
    /// Downloads a file whose header the caller has already received (in reply to its
    /// CyritraFileXferReq): Start hands that header to the download, which then asks for the blocks
    /// one by one. With TempFile the file is written to a temporary file, DownloadTempFile, which
    /// the caller owns after a successful transfer; after a failed one Dispose deletes it.
    /// </summary>
    public class FileTransfer : MelderiaServerFileDownload
    {
        public enum FILE_DEST_TYPES
        {
            TempFile
        }

        private readonly CyritraFileXferHdr header;
        private readonly object sync = new object();
        private bool isHandlingMessage;
        private bool isCompletionPending;

        public FileTransfer(MelderiaConnection connection, CyritraFileXferHdr header, FILE_DEST_TYPES destination)
            : base(connection)
        {
            this.header = header;

            switch (destination)
            {
                case FILE_DEST_TYPES.TempFile:
                    DownloadTempFile = new TempFile();
                    buffer = new FileStream(DownloadTempFile.FilePath, FileMode.Create, FileAccess.Write);
                    break;
            }

            TransferStateChanged += OnTransferStateChanged;
        }

        /// <summary>
        /// Raised for each block written: its length and the file's size.
        /// </summary>
        public event FileTransferPacketHandler PacketReceived;

        /// <summary>
        /// Raised once when the transfer ends, successful or not; the file is closed by then.
        /// </summary>
        public event FileTransferHandler TransferCompleted;

        public TempFile DownloadTempFile { get; private set; }

        public bool TransferSuccessful
        {
            get { return TransferResult == FileTransferResult.Successful; }
        }

        public override void Start()
        {
            base.Start();
            OnCyritraReceived(connection, header);
        }

        public override void Dispose()
        {
            base.Dispose();
            buffer.Dispose();
            if (!TransferSuccessful)
            {
                DownloadTempFile.Dispose();
            }
        }

        /// <summary>
        /// When a message ends the transfer, the completion waits until its block is reported.
        /// </summary>
        protected override void OnCyritraReceived(object sender, MelderiaNetMsg msg)
        {
            lock (sync)
            {
                isHandlingMessage = true;
                long before = buffer.Length;
                base.OnCyritraReceived(sender, msg);
                long written = buffer.Length - before;
                isHandlingMessage = false;

                FileTransferPacketHandler handler = PacketReceived;
                if (written > 0 && handler != null)
                {
                    handler((int)written, (int)header.FileSize);
                }

                if (isCompletionPending)
                {
                    Complete();
                }
            }
        }

        private void OnTransferStateChanged(object sender, OnFileTransferStateArgs args)
        {
            if (args.State == FileTransferState.Done)
            {
                lock (sync)
                {
                    if (isHandlingMessage)
                    {
                        isCompletionPending = true;
                    }
                    else
                    {
                        Complete();
                    }
                }
            }
        }

        private void Complete()
        {
            isCompletionPending = false;
            buffer.Dispose();

            FileTransferHandler handler = TransferCompleted;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
