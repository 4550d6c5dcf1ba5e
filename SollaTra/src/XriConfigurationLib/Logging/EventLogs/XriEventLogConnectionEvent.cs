namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A ConnectionEvent element of the XRI event log.
    /// </summary>
    public class XriEventLogConnectionEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriEventLogConnectionEvent"); }
        }
    }
}
