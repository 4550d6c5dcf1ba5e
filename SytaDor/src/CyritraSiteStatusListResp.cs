using System.Collections.Generic;

namespace SytaDor
{
    /// <summary>
    /// Creates the default Get Site Status List Response object
    /// </summary>
    public class CyritraSiteStatusListResp : MelderiaNetMsg
    {
        public const int OP_CODE = 200;
        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// cnt is set independently of ssiList. Nothing in this class keeps it equal to
        /// ssiList.Count.
        /// </summary>
        public int cnt = 0;
        public List<SiteStatus.SiteStatusInfo> ssiList = new List<SiteStatus.SiteStatusInfo>();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
