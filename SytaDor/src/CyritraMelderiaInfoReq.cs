/*
 * A payload-free message known by its fixed OP_CODE; Accept dispatches to the visitor's matching
 * Visit.
 */
namespace SytaDor
{
    public class CyritraMelderiaInfoReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x3C;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
