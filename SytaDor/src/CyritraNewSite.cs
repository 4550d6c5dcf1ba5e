/*
 * A message with opcode 0x16 that carries a MelderiaSite in Site, which is null until assigned.
 * Accept dispatches it to the visitor.
 */
namespace SytaDor
{
    public class CyritraNewSite : MelderiaNetMsg
    {
        public const int OP_CODE = 0x16;

        public MelderiaSite Site;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
