/*
 * Uploads one file to a remote host in blocks that the remote side asks for one at a time.
 * SendFileHeader sends a transfer request and, once it is acked, sends a header with a fresh id,
 * the name and the size, then starts a 15-second inactivity timer. Each request for the next block
 * number is answered with the next chunk from an in-memory copy of the file, and the timer
 * restarts. The upload ends on a completion message with the matching id, on a timeout, or on
 * StopUpload. It then unhooks its message handler, closes the stream and raises TransferComplete
 * with the success flag.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using SytaDor.Connections;

namespace SytaDor.FileXfer {
    public class MelderiaFileUpload {
        MelderiaConnection remoteHost;
        MelderiaNetConnection melderiaNetCon;
       
        public string fileName = "";
        public Tuuid tmpId;
        public string origFilePath;
        public long fileSize;

        /// <summary>
        /// Number of the last block sent. It starts at the ulong maximum so that adding one wraps
        /// to 0, which makes block 0 the first request accepted.
        /// </summary>
        public ulong lastBlock = 0xFFFFFFFFFFFFFFFF;
        /// <summary>
        /// Reusable read buffer whose length is the block size: 1024 by default, or the blockSize
        /// or largeBlock argument in the constructors that take one.
        /// </summary>
        public byte[] block = new byte[1024];
        public int blockRead;
        public MemoryStream fileStream;

        private BytesUploadedHandler bytesUploaded;
        private TransferCompleteHandler transferComplete;
        private bool TransferSuccessful;
        /// <summary>
        /// Inactivity timeout. Each block request for this file restarts it, and when it expires
        /// the upload is stopped as failed.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer(15000); //15 seconds.
        private bool running;
        private int FileType;
        private MelderiaConnection melderiaConnection;
        private string originalPath;
        private int position;

        // Events to tell user when bytes are uploaded or when transfer is complete.
        public event BytesUploadedHandler BytesUploaded {
            // Adds a handler without a lock. It combines the handler with a snapshot of the field,
            // publishes the result with CompareExchange, and retries if another thread changed the
            // field in between.
            add {

                BytesUploadedHandler tmp = bytesUploaded;
                BytesUploadedHandler a;

                do {
                    a = tmp;
                    BytesUploadedHandler b = (BytesUploadedHandler)System.Delegate.Combine(a, value);
                    tmp = System.Threading.Interlocked.CompareExchange<BytesUploadedHandler>(ref bytesUploaded, b, a);
                } while (tmp != a);
            }
            // Same retry loop as add, but removes the handler from the current snapshot.
            remove {

                BytesUploadedHandler tmp = bytesUploaded;
                BytesUploadedHandler a;

                do {
                    a = tmp;
                    BytesUploadedHandler b = (BytesUploadedHandler)System.Delegate.Remove(a, value);
                    tmp = System.Threading.Interlocked.CompareExchange<BytesUploadedHandler>(ref bytesUploaded, b, a);
                } while (tmp != a);
            }
        }

        /// <summary>
        /// Raised when the transfer ends. It passes this upload and whether the remote side
        /// confirmed completion.
        /// </summary>
        public event TransferCompleteHandler TransferComplete {
            add {

                TransferCompleteHandler tmp = transferComplete;
                TransferCompleteHandler a;

                do {
                    a = tmp;
                    TransferCompleteHandler b = (TransferCompleteHandler)System.Delegate.Combine(a, value);
                    tmp = System.Threading.Interlocked.CompareExchange<TransferCompleteHandler>(ref transferComplete, b, a);
                } while (tmp != a);
            }
            remove {

                TransferCompleteHandler tmp = transferComplete;
                TransferCompleteHandler a;

                do {
                    a = tmp;
                    TransferCompleteHandler b = (TransferCompleteHandler)System.Delegate.Remove(a, value);
                    tmp = System.Threading.Interlocked.CompareExchange<TransferCompleteHandler>(ref transferComplete, b, a);
                } while (tmp != a);
            }
        }

        /// <summary>
        /// Builds an upload over a byte array the caller supplies, with 1024-byte blocks. The
        /// connection is taken from the wrapper, and the upload subscribes to the connection's
        /// incoming messages.
        /// </summary>
        public MelderiaFileUpload(MelderiaNetConnection melderiaNetCon ,string origFilePath, byte[] fileArray, int fileType) {
            tmpId = new Tuuid();
            this.melderiaNetCon = melderiaNetCon;
            this.remoteHost = melderiaNetCon.Con;
            this.origFilePath = origFilePath;
            this.FileType = fileType;
            fileStream = new MemoryStream(fileArray);
            fileSize = fileStream.Length;
            if(bytesUploaded != null)
                bytesUploaded(0,fileSize);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            // Subscribes at once, so block requests can arrive before SendFileHeader.
            // HandleBlockRequest ignores them until running is set.
            melderiaNetCon.Con.CyritraReceived += new CyritraHandler(this.con_CyritraReceived);
            block = new byte[1024];
        }

        /// <summary>
        /// Contructor to create an MelderiaFileUpload with a given filearray.
        /// </summary>
        public MelderiaFileUpload(MelderiaConnection con, string origFilePath, byte[] fileArray, int fileType, int blockSize) {
            tmpId = new Tuuid();
            remoteHost = con;
            this.origFilePath = origFilePath;
            this.FileType = fileType;
            fileStream = new MemoryStream(fileArray);
            fileSize = fileStream.Length;
            if(bytesUploaded != null)
                bytesUploaded(0,fileSize);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            con.CyritraReceived += new CyritraHandler(this.con_CyritraReceived);
            // The block size sets how many bytes each response carries.
            block = new byte[blockSize];
        }

        /// <summary>
        /// Constructor to create MelderiaFileUpload object for a given connection.
        /// </summary>
        public MelderiaFileUpload(MelderiaConnection con, string origFilePath, int fileType) {
            tmpId = new Tuuid();
            remoteHost = con;
            this.origFilePath = origFilePath;
            this.FileType = fileType;
            // If the path does not exist, fileStream stays null and fileSize stays zero, so the
            // header later announces a size of zero.
            if (File.Exists(origFilePath)) {
                FileStream tmpStream = new FileStream(origFilePath, FileMode.Open, FileAccess.Read);
                byte[] tmpArray = new byte[tmpStream.Length];
                tmpStream.Read(tmpArray, 0, tmpArray.Length);
                tmpStream.Flush();
                tmpStream.Close();
                fileStream = new MemoryStream(tmpArray);
                fileSize = fileStream.Length;
            }
            if (bytesUploaded != null)
                bytesUploaded(0, fileSize);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            con.CyritraReceived += new CyritraHandler(this.con_CyritraReceived);
        }

        /// <summary>
        /// Constructor to create an MelderiaFileUpload for a given connection and variable blocksize.
        /// </summary>
        public MelderiaFileUpload(MelderiaConnection con, string origFilePath, int fileType, int largeBlock) {
            tmpId = new Tuuid();
            remoteHost = con;
            this.origFilePath = origFilePath;
            this.FileType = fileType;
            // Sets the block size before loading the file; otherwise this matches the path-only
            // constructor.
            block = new byte[largeBlock];
            if (File.Exists(origFilePath)) {
                FileStream tmpStream = new FileStream(origFilePath, FileMode.Open, FileAccess.Read);
                byte[] tmpArray = new byte[tmpStream.Length];
                tmpStream.Read(tmpArray, 0, tmpArray.Length);
                tmpStream.Flush();
                tmpStream.Close();
                fileStream = new MemoryStream(tmpArray);
                fileSize = fileStream.Length;
            }
            if (bytesUploaded != null)
                bytesUploaded(0, fileSize);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            con.CyritraReceived += new CyritraHandler(this.con_CyritraReceived);
        }

        /// <summary>
        /// Routes incoming messages. Block requests are checked inside HandleBlockRequest, and a
        /// completion message counts only when its file id matches this upload's id.
        /// </summary>
        private void con_CyritraReceived(object sender, MelderiaNetMsg msg) {
            if (msg.OpCode == CyritraFileBlockReq.OP_CODE) {
                HandleBlockRequest((CyritraFileBlockReq)msg);
            } else if (msg.OpCode == CyritraFileXferComplete.OP_CODE) {
                if (((CyritraFileXferComplete)msg).fileId.Equals(this.tmpId)) {
                    this.TransferSuccessful = true;
                    HandleFileComplete();
                }
            }
        }

        /// <summary>
        /// Returns true only when the transfer request is acked. A null response or any other op
        /// code returns false, and the upload stays idle with the timer never started.
        /// </summary>
        public bool SendFileHeader() {
            bool retVal = false;
            CyritraFileXferReq xferReq = new CyritraFileXferReq();
            xferReq.FileType = FileType;

            CyritraTrans cyritraTrans = new CyritraTrans(remoteHost);
            MelderiaNetMsg resp = cyritraTrans.SendWait(xferReq);

            if ((resp != null) && resp.OpCode == CyritraAck.OP_CODE) {
                // For every file type except 0x8004, the name sent is the part of the path after
                // its last backslash, so C:\dir\a.bin becomes a.bin. A path with no backslash is
                // kept whole. For 0x8004 the name stays as previously set, empty by default.
                if (xferReq.FileType != 0x8004) {
                    fileName = origFilePath.Remove(0, origFilePath.LastIndexOf("\\") + 1);
                    Console.WriteLine("fileName : " + fileName);
                }
                CyritraFileXferHdr header = new CyritraFileXferHdr(tmpId, fileName, fileSize);
                // The timer and the running flag are set before the header goes out, so a block
                // request that answers the header is accepted.
                timer.Start();
                running = true;
                remoteHost.Send(header);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Shared end path for completion, timeout and stop. Clearing running makes later block
        /// requests be ignored. Removing a newly created delegate works because delegates compare
        /// equal by target and method.
        /// </summary>
        private void HandleFileComplete() {
            running = false;
            remoteHost.CyritraReceived -= new CyritraHandler(this.con_CyritraReceived);
            timer.Close();
            fileSize = 0;
            if (fileStream != null) {
                fileStream.Close();
                fileStream.Dispose();
            }
            if (transferComplete != null)
                transferComplete(this, TransferSuccessful);
        }

        public void HandleBlockRequest(CyritraFileBlockReq req) {
            if (running) {
                if (req.FileId.Equals(tmpId)) {
                    CyritraFileBlockResp resp = new CyritraFileBlockResp();
                    // Only the block after the last one sent is served. For example, after block 4
                    // a request for block 5 is answered, while a repeated request for block 4 is
                    // logged and gets no reply.
                    ulong nextBlock = lastBlock+1;
                    if (req.BlockNo == nextBlock) {
                        lastBlock++;
                        // The final block may be shorter. For a 2500-byte file with 1024-byte
                        // blocks, blocks 0 and 1 carry 1024 bytes each, and block 2 reads 452
                        // bytes, so its response array is cut to 452.
                        blockRead = fileStream.Read(block, 0, block.Length);
                        resp.FileID = (Tuuid)tmpId.Clone();
                        resp.BlockNo = lastBlock;
                        resp.BlockLen = blockRead;
                        resp.Block = new byte[blockRead];
                        Array.Copy(block, resp.Block, blockRead);
                        remoteHost.Send(resp);
                        // Reports the byte count of this block, not a running total, together with
                        // the full file size.
                        if (bytesUploaded != null)
                            bytesUploaded(blockRead, fileSize);
                    } else {
                        Console.WriteLine("Incorrect block number requested.{0}/{1}", req.BlockNo, nextBlock);
                    }
                    // Any request for this file id restarts the timeout, even one with the wrong
                    // block number.
                    BumpTimeout();
                } else {
                    Console.WriteLine("Not the right file id.");
                }
            } else {
                Console.WriteLine("Received Request for Bock while not running.");
            }
             
        }

        /// <summary>
        /// Stopping and then starting the timer makes the 15-second interval count again from now.
        /// </summary>
        private void BumpTimeout() {
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// Tells the remote side the transfer is over, then ends locally as unsuccessful. The timer
        /// calls this method when it expires.
        /// </summary>
        public void StopUpload() {
            CyritraFileXferComplete fc = new CyritraFileXferComplete();
            fc.fileId = (Tuuid)this.tmpId.Clone();
            remoteHost.Send(fc);
            TransferSuccessful = false;
            HandleFileComplete();
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            StopUpload();
        }
    }
}
