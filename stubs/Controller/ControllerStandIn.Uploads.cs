// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Collections.Generic;
using SytaDor;

namespace ControllerStandIn
{
    /// <summary>
    /// The requests that follow an upload (see ControllerStandIn.FileXfer.cs): each names an
    /// uploaded file by the name in its header, and the upload's file type is the opcode of the
    /// message family it belongs to. A file the controller does not hold is refused.
    /// </summary>
    public partial class ControllerStandIn
    {
        public const int NAK_NO_SUCH_FILE = 2;

        private MelderiaNetMsg Handle(Session session, CyritraQueueOtaFile request)
        {
            return Queue(State.OtaQueue, CyritraNewOtaFile.OP_CODE, request.FileName);
        }

        private MelderiaNetMsg Handle(Session session, CyritraQueueOtaCodeplugFile request)
        {
            return Queue(State.OtaCodeplugQueue, CyritraNewOtaCodeplugFile.OP_CODE, request.fileName);
        }

        private MelderiaNetMsg Queue(List<string> queue, int fileType, string fileName)
        {
            if (State.FindUpload(fileType, fileName) == null)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_SUCH_FILE };
            }
            lock (queue)
            {
                queue.Add(fileName);
            }
            Console.WriteLine("stand-in: queued for the radios (file type {0}): {1}", fileType, fileName);
            return new CyritraAck();
        }

        /// <summary>
        /// Applies the uploaded properties-change file; a change of the configuration makes the
        /// controller reboot (counted in Reboots).
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraProperties request)
        {
            UploadedFile file = State.FindUpload(CyritraProperties.OP_CODE, request.FileName);
            if (file == null)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_SUCH_FILE };
            }
            bool isRebootRequired = State.ApplyProperties(file.Content);
            Console.WriteLine("stand-in: applied properties file {0}, reboot required: {1}", request.FileName, isRebootRequired);
            if (isRebootRequired)
            {
                State.Reboots++;
            }
            return new CyritraProperties { FileName = request.FileName, IsRebootRequired = isRebootRequired };
        }

        private MelderiaNetMsg Handle(Session session, CyritraFirmwareFileListReq request)
        {
            return new CyritraFirmwareFileListResp { FileNames = State.UploadNames(CyritraFirmwareFileUpload.OP_CODE) };
        }

        private MelderiaNetMsg Handle(Session session, CyritraFirmwareRemove request)
        {
            if (!State.RemoveUpload(CyritraFirmwareFileUpload.OP_CODE, request.FileName))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_SUCH_FILE };
            }
            Console.WriteLine("stand-in: removed firmware {0}", request.FileName);
            return new CyritraAck();
        }

        /// <summary>
        /// Upgrades to an uploaded firmware file; the controller then reboots (counted in Reboots).
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraFirmwareUpgrade request)
        {
            if (State.FindUpload(CyritraFirmwareFileUpload.OP_CODE, request.FileName) == null)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_SUCH_FILE };
            }
            State.RunningFirmware = request.FileName;
            Console.WriteLine("stand-in: upgraded to firmware {0}", request.FileName);
            State.Reboots++;
            return new CyritraAck();
        }
    }
}
