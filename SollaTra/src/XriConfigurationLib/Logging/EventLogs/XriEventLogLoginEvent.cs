namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A LoginEvent element of the XRI event log.
    /// </summary>
    public class XriEventLogLoginEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriEventLogLoginEvent"); }
        }
    }
}
