/*
 * A message with opcode 0x15. Its SiteList starts as a new MelderiaSiteList rather than null, and
 * Accept dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraSiteReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x15;

        public MelderiaSiteList SiteList = new MelderiaSiteList();

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
