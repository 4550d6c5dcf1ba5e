using System.Collections.Generic;

namespace SytaDor.Xri
{
    /// <summary>
    /// The XRI gateways and whether each is connected; the reply to CyritraXriGatewayStatusReq.
    /// </summary>
    public class CyritraXriGatewayStatusResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x807D;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Starts as an empty list, not null, so entries can be added at once.
        /// </summary>
        public List<GatewayStatusInfo> GatewayStatusList = new List<GatewayStatusInfo>();

        /// <summary>
        /// One entry per gateway in the reply.
        /// </summary>
        public class GatewayStatusInfo
        {
            public string Alias { get; set; }
            public string Host { get; set; }
            public int Port { get; set; }
            public bool Connected { get; set; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
