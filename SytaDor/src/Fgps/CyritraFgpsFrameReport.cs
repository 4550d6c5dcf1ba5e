/*
 * Message with opcode 0x404 carrying one superframe, which stays null until assigned.
 */
using Trident;

namespace SytaDor.Fgps
{
    public class CyritraFgpsFrameReport : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0404;
        public override int OpCode { get { return OP_CODE; } }

        public MelderiaFgpsSuperframe Superframe { get; set; }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
