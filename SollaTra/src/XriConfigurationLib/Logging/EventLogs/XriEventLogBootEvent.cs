namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A BootEvent element of the XRI event log.
    /// </summary>
    public class XriEventLogBootEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriEventLogBootEvent"); }
        }
    }
}
