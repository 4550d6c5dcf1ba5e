/*
 * Message with opcode 172 carrying failover network settings as public fields.
 */
namespace SytaDor.Failover
{
    public class CyritraFailoverConfigResp : MelderiaNetMsg
    {
        public const int OP_CODE = 172;
        public CyritraFailoverConfigResp() : base() { }

        public string activeIp = "";
        public string inactiveIp = "";
        /// <summary>
        /// Defaults to 0xFFFFFF00, which is the mask 255.255.255.0.
        /// </summary>
        public long subnetMask = 0xffffff00;
        public string gateWay = "";
        public string dns1 = "";
        public string dns2 = "";
        public string primaryFailoverNetIp = "";
        public string secondaryFailoverNetIp = "";

        public FailoverRole foRole;
        public FailoverState foState;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }

    /// <summary>
    /// Differs from its base only by OpCode 173. Accept is inherited, so the visitor receives this
    /// message through the base type's Visit overload.
    /// </summary>
    public class CyritraFailoverConfigSet : CyritraFailoverConfigResp
    {
        public const int OP_CODE = 173;

        public override int OpCode { get { return OP_CODE; } }
    }
}
