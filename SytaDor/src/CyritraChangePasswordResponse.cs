/*
 * Carries nothing but its fixed OP_CODE; Accept passes the message to the visitor's matching Visit
 * overload.
 */
namespace SytaDor
{
    public class CyritraChangePasswordResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0xE003;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
