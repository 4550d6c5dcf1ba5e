namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A SIPConnectionEvent element of the XRI event log.
    /// </summary>
    public class XriEventLogSipConnectionEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriEventLogSipConnectionEvent"); }
        }
    }
}
