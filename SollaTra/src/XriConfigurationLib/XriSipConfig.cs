namespace XriConfigurationLib
{
    /// <summary>
    /// The SIP account the XRI registers with: the SIP server, its port, and the user name and
    /// password of the account.
    /// </summary>
    public class XriSipConfig
    {
        public XriSipConfig()
        {
            Server = string.Empty;
            Port = 5060;
            UserName = string.Empty;
            Password = string.Empty;
        }

        public string Server { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
