/*
 * Message with opcode 0x402 carrying a list of superframe headers; the list is null until a caller
 * assigns it.
 */
using System.Collections.Generic;

namespace SytaDor.Fgps
{
    public class CyritraFgpsChannelResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0402;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor )
        {
            visitor.Visit( this );
        }

        public List<MelderiaFgpsSuperframeHeader> ResponseHeaders { get; set; }

    }
}
