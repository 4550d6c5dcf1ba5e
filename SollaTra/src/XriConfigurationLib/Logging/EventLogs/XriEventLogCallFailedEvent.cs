namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A CallFailedEvent element of the XRI event log.
    /// </summary>
    public class XriEventLogCallFailedEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriEventLogCallFailedEvent"); }
        }
    }
}
