/*
 * A message with no payload, told apart by its fixed OP_CODE; Accept hands it to the visitor.
 */
namespace SytaDor
{
    public class CyritraGetUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x1A;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
