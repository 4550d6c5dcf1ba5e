namespace XriConfigurationLib
{
    /// <summary>
    /// A site of the XRI's multisite list.
    /// </summary>
    public class XriSiteInfo
    {
        /// <summary>
        /// The values run 0, 1, ... in declaration order; the multisite grid's type combo relies on
        /// that.
        /// </summary>
        public enum SiteType
        {
            XRC,
            XRT
        }

        public XriSiteInfo()
        {
            Alias = string.Empty;
            Host = string.Empty;
            Note = string.Empty;
        }

        public int NetworkId { get; set; }
        public SiteType Type { get; set; }
        public int SiteId { get; set; }
        public string Alias { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Note { get; set; }
    }

    public static class XriSiteInfoSiteTypeExt
    {
        public static string Description(this XriSiteInfo.SiteType siteType)
        {
            return siteType.ToString();
        }
    }
}
