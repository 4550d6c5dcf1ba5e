// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Collections.Generic;
using System.IO;
using SytaDor;
using SytaDor.Fgps;
using SytaDor.FileXfer;

namespace ControllerStandIn
{
    /// <summary>
    /// The Fast GPS history file: prepared on a CyritraFileXferReq (one progress message, then the
    /// header), sent in blocks as the program asks for them, and cleared on request.
    /// </summary>
    public partial class ControllerStandIn
    {
        /// <summary>
        /// The FileType of CyritraFileXferReq that asks for the Fast GPS history file.
        /// </summary>
        public const int FILE_TYPE_FGPS_HISTORY = 1033;
        public const int FILE_BLOCK_SIZE = 1024;

        private readonly Dictionary<Tuuid, byte[]> downloads = new Dictionary<Tuuid, byte[]>();

        private MelderiaNetMsg Handle(Session session, CyritraFileXferReq request)
        {
            if (request.FileType != FILE_TYPE_FGPS_HISTORY)
            {
                return new CyritraNak { NakReasonCode = NAK_NOT_SUPPORTED };
            }

            MelderiaFgpsHistDataFile historyFile = new MelderiaFgpsHistDataFile(new MelderiaConfig(new MemoryStream(State.ConfigBlob())));
            MemoryStream file = new MemoryStream();
            lock (State.FgpsHistory)
            {
                historyFile.Superframes.AddRange(State.FgpsHistory);
                historyFile.Encode(file);
            }

            session.Send(new CyritraFileXferPrepStatus { FileId = (Tuuid)request.MessageId.Clone(), BytesCopied = file.Length, TotalSize = file.Length });

            Tuuid fileId = new Tuuid();
            lock (downloads)
            {
                downloads[fileId] = file.ToArray();
            }
            return new CyritraFileXferHdr(fileId, "FgpsHistory.bin", file.Length);
        }

        private MelderiaNetMsg Handle(Session session, CyritraFileBlockReq request)
        {
            byte[] file;
            lock (downloads)
            {
                downloads.TryGetValue(request.FileId, out file);
            }
            long offset = (long)request.BlockNo * FILE_BLOCK_SIZE;
            if (file == null || offset >= file.Length)
            {
                return new CyritraNak { NakReasonCode = NAK_NOT_SUPPORTED };
            }

            int length = (int)Math.Min(FILE_BLOCK_SIZE, file.Length - offset);
            byte[] block = new byte[length];
            Array.Copy(file, offset, block, 0, length);
            return new CyritraFileBlockResp { FileID = request.FileId, BlockNo = request.BlockNo, BlockLen = length, Block = block };
        }

        private MelderiaNetMsg Handle(Session session, CyritraFileXferComplete request)
        {
            lock (downloads)
            {
                downloads.Remove(request.fileId);
            }
            return null;
        }

        private MelderiaNetMsg Handle(Session session, CyritraFgpsHistDataClear request)
        {
            lock (State.FgpsHistory)
            {
                State.FgpsHistory.Clear();
            }
            return new CyritraAck();
        }
    }
}
