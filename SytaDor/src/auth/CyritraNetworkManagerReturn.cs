namespace SytaDor.auth
{
    /// <summary>
    /// Has no data fields of its own, only its opcode.
    /// </summary>
    public class CyritraNetworkManagerReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x76;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
