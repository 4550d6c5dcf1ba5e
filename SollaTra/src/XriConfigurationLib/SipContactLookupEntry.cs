namespace XriConfigurationLib
{
    /// <summary>
    /// A SIP contact: the alias callers dial and the radio unit it reaches.
    /// </summary>
    public class SipContactLookupEntry
    {
        public SipContactLookupEntry()
        {
            Unit = new XriUnit();
        }

        public string Alias { get; set; }
        public XriUnit Unit { get; set; }
    }
}
