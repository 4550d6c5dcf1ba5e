using System;

namespace SytaDor.Util.ComEnum
{
    /// <summary>
    /// Bits of the flags byte that the session messages carry.
    /// </summary>
    [Flags]
    public enum SessionFlagsBitmapEnum
    {
        SessionZombie = 0x01,
        SessionBadState = 0x02
    }
}
