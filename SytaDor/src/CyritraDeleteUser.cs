/*
 * A message carrying an integer userId under a fixed OP_CODE; Accept hands it to the visitor.
 */
namespace SytaDor
{
    public class CyritraDeleteUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x1E;

        public int userId;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
