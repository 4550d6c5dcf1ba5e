using System;

namespace SollaTra.XRI.Common
{
    /// <summary>
    /// Work static const values
    /// </summary>
    public static class ComConfig
    {
        /// Config tab page index
        public const Int32 CONFIG_TAB_PAGE_INDEX = 0;
        /// SIP tab page index
        public const Int32 SIP_TAB_PAGE_INDEX = 2;
        /// Pin tab page index
        public const Int32 PIN_TAB_PAGE_INDEX = 3;

        /// Multisite tab page index
        public const Int32 MULTISITES_TAB_PAGE_INDEX = 1;

        // LAN tab page indexes as defined on the Settings form.
        public const Int32 LAN1_TAB_PAGE_INDEX = 0;
        /// <summary>
        /// The LAN indexes are zero-based and run consecutively, LAN1 at 0 through LAN6 at 5, so
        /// LANn uses index n - 1.
        /// </summary>
        public const Int32 LAN2_TAB_PAGE_INDEX = 1;
        public const Int32 LAN3_TAB_PAGE_INDEX = 2;
        public const Int32 LAN4_TAB_PAGE_INDEX = 3;
        public const Int32 LAN5_TAB_PAGE_INDEX = 4;
        public const Int32 LAN6_TAB_PAGE_INDEX = 5;
    }

    /// <summary>
    /// State of a record
    /// </summary>
    public enum RecordStatus
    {
        /// <summary>
        /// Declaration order fixes the underlying values: New 0, Dirty 1, Clean 2.
        /// </summary>
        New,
        Dirty,
        Clean
    }

    /// <summary>
    /// Telephone mode
    /// </summary>
    public enum TelephoneMode
    {
        /// <summary>
        /// MANUAL is 0 and is therefore the default value of an unset field.
        /// </summary>
        MANUAL,
        VOX
    }
}
