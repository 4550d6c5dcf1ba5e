namespace SytaDor.rtd
{
    /// <summary>
    /// The state of a repeater slot: idle or scanning, and the peer states (PM_PS_*) the
    /// controller reports.
    /// </summary>
    public enum RepeaterStatus
    {
        Idle,
        RepeaterScan,
        PM_PS_DISABLED,
        PM_PS_ENABLED,
        PM_PS_KNOCKED_DOWN,
        PM_PS_LOCKED
    }
}
