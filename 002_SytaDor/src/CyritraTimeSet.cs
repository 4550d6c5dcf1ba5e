namespace SytaDor
{
    public class CyritraTimeSet : MelderiaNetMsg
    {
        public const int OP_CODE = 0x5A;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
