/*
 * A message carrying an integer UserId under a fixed OP_CODE; Accept hands it to the visitor's
 * Visit.
 */
namespace SytaDor
{
    public class CyritraFindUserRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xA8;

        public int UserId;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
