/*
 * Carries nothing but its fixed OP_CODE; Accept passes the message to the visitor's matching
 * Visit.
 */
namespace SytaDor
{
    public class CyritraEventLogGetMulti : MelderiaNetMsg
    {
        public const int OP_CODE = 0x94;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
