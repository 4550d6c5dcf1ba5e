namespace SytaDor
{
    public class CyritraQueueOtaFile : MelderiaNetMsg
    {
        public const int OP_CODE = 0xB2;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
