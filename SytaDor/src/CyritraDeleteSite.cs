/*
 * A message carrying a SiteId of type Tuuid under a fixed OP_CODE; Accept dispatches to the
 * visitor.
 */
namespace SytaDor
{
    public class CyritraDeleteSite : MelderiaNetMsg
    {
        public const int OP_CODE = 0x17;

        public Tuuid SiteId;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
