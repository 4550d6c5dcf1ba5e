namespace SytaDor
{
    public class CyritraSaveNetwork : MelderiaNetMsg
    {
        public const int OP_CODE = 0x30;

        public override int OpCode { get { return OP_CODE; } }

        public int NetworkId;
        public int SiteId;

        /// <summary>
        /// The controller's own address on its LAN. The mask is held in a long, as in the failover
        /// configuration, so the top bit stays positive.
        /// </summary>
        public string IpAddress = "";
        public long SubnetMask = 0xffffff00;
        public string Gateway = "";

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
