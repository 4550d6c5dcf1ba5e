namespace SytaDor.auth
{
    /// <summary>
    /// Has no data fields; OpCode is all that sets it apart.
    /// </summary>
    public class CyritraNetworkManagerGet : MelderiaNetMsg
    {
        public const int OP_CODE = 0x75;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
