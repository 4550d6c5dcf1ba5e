/*
 * Message with op code 0x2d carrying the number of the site it comes from, dispatched through
 * Accept.
 */
namespace SytaDor
{
    public class CyritraSiteBoot : MelderiaNetMsg
    {
        public new const int OP_CODE = 0x2d;

        public int FromSite { get; set; }

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
