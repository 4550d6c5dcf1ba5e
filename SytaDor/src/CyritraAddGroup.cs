/*
 * A message whose Record holds one MelderiaGroup under a fixed OP_CODE; Accept dispatches to the
 * visitor.
 */
namespace SytaDor
{
    public class CyritraAddGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8F;

        public MelderiaGroup Record;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
