namespace SytaDor
{
    public class CyritraFirmwareFileListResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x37;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
