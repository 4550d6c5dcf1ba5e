// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SytaDor;
using SytaDor.FileXfer;

namespace ControllerStandIn
{
    /// <summary>
    /// File transfers in both directions. An upload: the program announces the file type
    /// (CyritraFileXferReq, acked) and sends the header; the stand-in pulls the blocks one by one
    /// and reports the file complete. A download: the stand-in answers a request with the header of
    /// the file and serves the blocks the program asks for.
    /// </summary>
    public partial class ControllerStandIn
    {
        public const int BLOCK_SIZE = 1024;

        private class Transfer
        {
            public int FileType;
            public string FileName;
            public ulong FileSize;
            public MemoryStream Content = new MemoryStream();
            public ulong NextBlock;
        }

        private readonly Dictionary<Tuuid, Transfer> transfers = new Dictionary<Tuuid, Transfer>();

        /// <summary>
        /// A file type the stand-in has a file for is a download; any other type announces an
        /// upload.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraFileXferReq request)
        {
            byte[] served;
            if (State.ServedFiles.TryGetValue(request.FileType, out served))
            {
                session.Send(new CyritraFileXferPrepStatus { FileId = request.MessageId, BytesCopied = served.Length, TotalSize = served.Length });
                return ServeFile(request.FileType.ToString(), served);
            }
            session.UploadFileType = request.FileType;
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraFileXferHdr header)
        {
            lock (transfers)
            {
                transfers[header.FileId] = new Transfer { FileType = session.UploadFileType, FileName = header.FileName, FileSize = header.FileSize };
            }
            session.Send(new CyritraFileBlockReq { FileId = header.FileId, BlockNo = 0 });
            return null;
        }

        private MelderiaNetMsg Handle(Session session, CyritraFileBlockResp block)
        {
            Transfer upload;
            lock (transfers)
            {
                if (!transfers.TryGetValue(block.FileID, out upload) || block.BlockNo != upload.NextBlock)
                {
                    return null;
                }
                upload.Content.Write(block.Block, 0, block.BlockLen);
                upload.NextBlock++;
            }
            if ((ulong)upload.Content.Length >= upload.FileSize || block.BlockLen == 0)
            {
                lock (transfers)
                {
                    transfers.Remove(block.FileID);
                }
                State.StoreUpload(upload.FileType, upload.FileName, upload.Content.ToArray());
                session.Send(new CyritraFileXferComplete { fileId = block.FileID });
            }
            else
            {
                session.Send(new CyritraFileBlockReq { FileId = block.FileID, BlockNo = upload.NextBlock });
            }
            return null;
        }

        private MelderiaNetMsg Handle(Session session, CyritraFileBlockReq request)
        {
            Transfer download;
            lock (transfers)
            {
                if (!transfers.TryGetValue(request.FileId, out download))
                {
                    return null;
                }
            }
            byte[] content = download.Content.ToArray();
            int offset = (int)Math.Min((ulong)content.Length, request.BlockNo * BLOCK_SIZE);
            byte[] bytes = content.Skip(offset).Take(BLOCK_SIZE).ToArray();
            return new CyritraFileBlockResp { FileID = request.FileId, BlockNo = request.BlockNo, BlockLen = bytes.Length, Block = bytes };
        }

        private MelderiaNetMsg Handle(Session session, CyritraFileXferComplete complete)
        {
            lock (transfers)
            {
                transfers.Remove(complete.fileId);
            }
            return null;
        }

        /// <summary>
        /// Opens a download of content: the header to send, whose FileId the blocks will carry.
        /// </summary>
        protected CyritraFileXferHdr ServeFile(string name, byte[] content)
        {
            Tuuid fileId = new Tuuid();
            Transfer download = new Transfer { FileName = name, FileSize = (ulong)content.Length };
            download.Content.Write(content, 0, content.Length);
            lock (transfers)
            {
                transfers[fileId] = download;
            }
            return new CyritraFileXferHdr(fileId, name, content.Length);
        }
    }
}
