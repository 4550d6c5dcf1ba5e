/*
 * Payload-free message with op code 0x54; Accept hands it to the visitor's Visit overload for this
 * class.
 */
using Trident;

namespace SytaDor.rtd
{
    public class CyritraWatchRtd : MelderiaNetMsg
    {
        public const int OP_CODE = 0x54;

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
