namespace SytaDor
{
    public class CyritraUserReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x1B;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
