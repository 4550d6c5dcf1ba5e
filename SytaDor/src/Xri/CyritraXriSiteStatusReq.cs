namespace SytaDor.Xri
{
    /// <summary>
    /// A site status request with no data fields of its own.
    /// </summary>
    public class CyritraXriSiteStatusReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x807A;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
