namespace SollaTra.SiteDashboard
{
    /// <summary>
    /// Columns available for the control
    /// </summary>
    public enum SiteDashboardColumns
    {
        /// <summary>
        /// Declaration order gives each column its zero-based index.
        /// </summary>
        SiteNumber,
        ConnName,
        IP_Port_Or_Serial_Port,
        ConnState,
        Status,
        Alerts,
        Alarms,
        Role_State
    };

    /// <summary>
    /// Icons image list
    /// </summary>
    public enum SiteDashboardIcon
    {
        /// <summary>
        /// Each value's ordinal is used as an index into the icon image list, so the order must
        /// match the image order.
        /// </summary>
        NOT_SELECTED_XRC,
        SELECTED,
        CONNECTED,
        NOT_SELECTED_XRI,
        FAULTED,
        OUT_OF_NETWORK,
        NM_UPDATE_NEEDED,
        NOT_CONNECTED
    };

    /// <summary>
    /// Sort icons are also indexed by ordinal.
    /// </summary>
    public enum SiteDashboardSortIcons
    {
        /// Arrow up sign
        Sort_Arrow_Up,
        /// Arrow down sign
        Sort_Arrow_Down,
        /// No sort sign
        Sort_None
    };
}
