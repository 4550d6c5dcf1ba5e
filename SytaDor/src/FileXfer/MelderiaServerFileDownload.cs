/*
 * Downloads a file over a connection block by block into a stream, driven by DownloadState. Start
 * moves to WaitingForHeader; a file header then moves to Transfering and requests block 0. Each
 * accepted block response appends its data and requests the next block until the byte total equals
 * the header's FileSize. At that point a completion message is sent and both states become Done.
 * OnTimer ends the transfer with a timeout result if no header arrives within five seconds.
 */
using System;
using System.IO;
using SytaDor.Connections;
using SytaDor.Util;

namespace SytaDor.FileXfer
{
    public class MelderiaServerFileDownload : MelderiaServerFileTransfer
    {
        public const int DEFAULT_DOWNLOAD_TIMEOUT_SEC = 15;
        private const int HEADER_TIMEOUT_MS = 5 * 1000;
        private UInt64 totalTransfered = 0;
        private UInt64 currentBlockNo = 0;

        public StateStopwatch<FileDownloadState> DownloadState = new StateStopwatch<FileDownloadState>( FileDownloadState.Idle );

        public MelderiaServerFileDownload( MelderiaConnection connection, Stream buffer ) : base(connection,buffer)
        {
            // TimeSpan(0,0,0,15) is 15 seconds, which gives a 15000 ms transfer timeout.
            this.FileTransferTimeoutMs = (int)new TimeSpan( 0, 0, 0, DEFAULT_DOWNLOAD_TIMEOUT_SEC ).TotalMilliseconds;
        }

        public MelderiaServerFileDownload( MelderiaConnection connection ) : base( connection)
        {
            this.FileTransferTimeoutMs = (int)new TimeSpan( 0, 0, 0, DEFAULT_DOWNLOAD_TIMEOUT_SEC ).TotalMilliseconds;
        }

        public CyritraFileXferHdr FileHeader { get; set; }

        protected override void OnCyritraReceived( object sender, MelderiaNetMsg msg )
        {
            base.OnCyritraReceived( sender, msg );

            // Each message is accepted only in the state that expects it, so a repeated header
            // during a transfer, or a block before the header, is ignored.
            switch ( msg.OpCode )
            {
                case CyritraFileXferHdr.OP_CODE: // 0x0085
                    if ( DownloadState == FileDownloadState.WaitingForHeader )
                    {
                        this.HandleFileHeader( (MelderiaConnection)sender, (CyritraFileXferHdr)msg );
                    }
                    break;
                case CyritraFileBlockResp.OP_CODE: // 0x0087
                    if ( DownloadState == FileDownloadState.Transfering )
                    {
                        this.HandleFileBlockResp( (MelderiaConnection)sender, (CyritraFileBlockResp)msg );
                    }
                    break;
            }
        }

        private void HandleFileHeader( MelderiaConnection melderiaConnection, CyritraFileXferHdr cyritraFileXferHdr )
        {
            // When no buffer exists yet, the data goes to a new MemoryStream.
            if ( this.buffer == null )
            {
                this.buffer = new MemoryStream();
            }

            this.FileHeader = cyritraFileXferHdr;
            this.FileTransferId = cyritraFileXferHdr.FileId;
            this.currentBlockNo = 0;

            // The state must change before the first request so that the reply is accepted by
            // OnCyritraReceived.
            this.DownloadState.Value = FileDownloadState.Transfering;
            this.RequestNextBlock();
        }

        private void RequestNextBlock()
        {
            CyritraFileBlockReq fileBlockReq = new CyritraFileBlockReq
                                            {
                                                BlockNo = this.currentBlockNo,
                                                FileId = FileTransferId,
                                            };
            connection.Send( fileBlockReq ); 
        }

        /// <summary>
        /// Responses with another file id, another block number or no data are dropped without a
        /// new request. Example: with a FileSize of 1024 and 512-byte blocks, block 0 brings the
        /// total to 512 and requests block 1, which brings it to 1024 and completes the transfer.
        /// </summary>
        private void HandleFileBlockResp( MelderiaConnection melderiaConnection, CyritraFileBlockResp resp )
        {
            // Do we have the response for the block we requested?
            if ( resp.FileID.Equals( FileTransferId ) && resp.BlockNo == this.currentBlockNo 
                && resp.BlockLen > 0 )
            {
                // Write the current block to the buffer
                buffer.Write( resp.Block, 0, resp.BlockLen );

                // Increase the total we've transfered
                this.totalTransfered += (UInt64)resp.BlockLen;

                // Check to see if we have finished
                if ( this.totalTransfered == FileHeader.FileSize )
                {
                    // Flush the buffer
                    buffer.Flush();

                    // Send the complete command
                    this.connection.Send(
                        new CyritraFileXferComplete
                            {
                                fileId = FileTransferId,
                            } );
                    this.DownloadState.Value = FileDownloadState.Done;
                    this.TransferResult = FileTransferResult.Successful;
                    this.TransferState = FileTransferState.Done;
                }
                else
                {
                    // Issue the next request
                    currentBlockNo++;
                    RequestNextBlock();
                }
            }
        }

        public override void Start()
        {
            // Set before base.Start so that the message handler already accepts a header.
            this.DownloadState.Value = FileDownloadState.WaitingForHeader;
            base.Start();
        }

        public override void OnTimer()
        {
            base.OnTimer();

            // check header timeout
            if ( DownloadState == FileDownloadState.WaitingForHeader && DownloadState.Milliseconds >= HEADER_TIMEOUT_MS )
            {
                // Checked after base.OnTimer; DownloadState.Milliseconds must reach 5000 while the
                // download is still waiting for the header.
                this.TransferResult = FileTransferResult.ErrorTimeout;
                this.TransferState = FileTransferState.Done;
            }
        }
    }
}
