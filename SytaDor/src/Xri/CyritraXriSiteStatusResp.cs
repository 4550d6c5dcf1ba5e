using System.Collections.Generic;
using Translator;

namespace SytaDor.Xri
{
    /// <summary>
    /// Class describing the XRI Gateway RF Site list and connection status (with the CYRITRA).
    /// </summary>
    public class CyritraXriSiteStatusResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x807B;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Status container containing the XRI Gateway RF Site list and connection status (with the CYRITRA).
        /// </summary>
        public List<SiteStatusInfo> SiteStatusList = new List<SiteStatusInfo>();

        /// <summary>
        /// Status container containing the XRI Gateway RF Site connection information.
        /// </summary>
        public class SiteStatusInfo
        {
            /// <summary>
            /// The site number (between 1 and 10).
            /// </summary>
            public int SiteNo { get; set; }
            
            /// <summary>
            /// The site alias (10-char).
            /// </summary>
            public string Alias { get; set; }

            /// <summary>
            /// IP address or FQDN.
            /// </summary>
            public string Host { get; set; }

            /// <summary>
            /// Represents the RF Site connection status with the CYRITRA.
            /// </summary>
            public bool Connected { get; set; }

            /// <summary>
            /// Represents the RF Site connection status as a string.
            /// </summary>
            public string ConnectedStr { get { return Translator.Lang.GetDotNetGeneratedString(Connected.ToString()); } }
        }
    }
}
