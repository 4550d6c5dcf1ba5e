/*
 * Response message, op code 0x93, carrying a count and a size, held in long fields so any unsigned
 * 32-bit value fits without turning negative.
 */
using Trident;

namespace SytaDor
{
    public class CyritraEventLogInfoResp : MelderiaNetMsg 
    {
        public const int OP_CODE = 0x93;
        public long Count;		// 4 bytes 
        public long Size;		// 4 bytes

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
