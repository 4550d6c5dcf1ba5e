/*
 * Request message with op code 0x10 whose only field, recLen, starts at 2; Accept routes it to the
 * visitor.
 */
namespace SytaDor
{
    public class CyritraGetConfig : MelderiaNetMsg
    {
        public const int OP_CODE = 0x10;	// 16, CyritraGetConfig_cm

        public int recLen = 2;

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
