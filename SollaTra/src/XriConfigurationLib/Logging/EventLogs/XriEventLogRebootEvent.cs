namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A RebootEvent element of the XRI event log.
    /// </summary>
    public class XriEventLogRebootEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriEventLogRebootEvent"); }
        }
    }
}
