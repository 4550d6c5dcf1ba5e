/*
 * Message with opcode 0x0200 and no payload fields. Accept passes it to the visitor's Visit
 * overload for this class.
 */
using Trident;


namespace SytaDor.Adcc
{
    public class CyritraUserListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0200;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
