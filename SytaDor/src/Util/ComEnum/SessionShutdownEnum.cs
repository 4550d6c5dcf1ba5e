namespace SytaDor.Util.ComEnum
{
    /// <summary>
    /// Why a call session ended (an int on the wire), numbered from 0. NormalEnd is a completed
    /// session; Zombie and BadSessionState are set from the session flags.
    /// </summary>
    public enum SessionShutdownEnum
    {
        NormalEnd,
        Zombie,
        BadSessionState,
        SESSION_SHUTDOWN_TIMEOUT,
        SESSION_SHUTDOWN_REJECTED
    }
}
