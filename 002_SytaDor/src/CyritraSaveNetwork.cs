namespace SytaDor
{
    public class CyritraSaveNetwork : MelderiaNetMsg
    {
        public const int OP_CODE = 0x30;

        public override int OpCode { get { return OP_CODE; } }

        public int NetworkId;
        public int SiteId;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
