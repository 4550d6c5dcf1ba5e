namespace XriConfigurationLib
{
    /// <summary>
    /// The addresses of one LAN port; each is 0.0.0.0 until set.
    /// </summary>
    public class XriLanConfig
    {
        public XriLanConfig()
        {
            IpAddress = "0.0.0.0";
            NetMask = "0.0.0.0";
            Gateway = "0.0.0.0";
            DNS = "0.0.0.0";
        }

        public string IpAddress { get; set; }
        public string NetMask { get; set; }
        public string Gateway { get; set; }
        public string DNS { get; set; }
    }
}
