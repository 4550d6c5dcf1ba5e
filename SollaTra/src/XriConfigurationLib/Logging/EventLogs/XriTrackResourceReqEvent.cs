namespace XriConfigurationLib.Logging.EventLogs
{
    /// <summary>
    /// A ResourceRequestDenied element of the XRI event log.
    /// </summary>
    public class XriTrackResourceReqEvent : XriEventLogBaseRecord
    {
        public override string DisplayEventType
        {
            get { return Translator.Lang.GetString("@XriTrackResourceReqEvent"); }
        }
    }
}
