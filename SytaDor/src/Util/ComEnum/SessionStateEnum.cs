namespace SytaDor.Util.ComEnum
{
    /// <summary>
    /// State of a call session as the real-time display messages carry it (an int on the wire).
    /// IDLE (0) is no session. A session waits for a channel (Pending), alerts (Alerting), gets a
    /// repeater (RepeaterAllocated) and ends (Ended, with a SessionShutdownEnum reason). The
    /// SESSION_STATE_* members are the controller's finer steps in between.
    /// </summary>
    public enum SessionStateEnum
    {
        IDLE,
        Pending,
        Alerting,
        RepeaterAllocated,
        Ended,
        SESSION_STATE_INITIALIZED,
        SESSION_STATE_PROCESSING,
        SESSION_STATE_ALERT_PENDING_ALERT,
        SESSION_STATE_ALERT_PENDING_CONNECT,
        SESSION_STATE_ALERT_PENDING_TERMINATE,
        SESSION_STATE_ALERT_RESPONSE,
        SESSION_STATE_SHUTDOWN_PENDING
    }
}
