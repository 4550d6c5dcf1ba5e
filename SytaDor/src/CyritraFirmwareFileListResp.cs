/*
 * Carries FileNames, a list of firmware file names that starts empty rather than null, under a
 * fixed OP_CODE; Accept passes the message to the visitor's matching Visit overload.
 */
using System.Collections.Generic;

namespace SytaDor
{
    public class CyritraFirmwareFileListResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x37;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The firmware files the controller holds.
        /// </summary>
        public List<string> FileNames = new List<string>();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
