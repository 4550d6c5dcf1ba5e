using System;
using System.Linq;

namespace SollaTra.SiteDashboard
{
    public static class SiteDashboardColumnsExt
    {
        /// <summary>
        /// Built once when the type is first used.
        /// </summary>
        private static readonly SiteDashboardColumns[] cachedCols = Enum.GetValues(typeof(SiteDashboardColumns)).Cast<SiteDashboardColumns>().ToArray();

        /// <summary>
        /// Every column, in declaration order, which is the order of the list's columns.
        /// </summary>
        public static SiteDashboardColumns[] GetCachedCols()
        {
            // Returns the shared array itself, so a caller that changes it changes the result for
            // every caller.
            return cachedCols;
        }

        /// <summary>
        /// The column's header; the address column names the serial port when every site is
        /// reached over a serial line or modem.
        /// </summary>
        public static string GetDescription(this SiteDashboardColumns col, bool isSerialOnly)
        {
            string description = string.Empty;

            // A column with no case here gets an empty header.
            switch (col)
            {
                case SiteDashboardColumns.SiteNumber:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.SiteNumber");
                    break;
                case SiteDashboardColumns.ConnName:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.ConnName");
                    break;
                case SiteDashboardColumns.IP_Port_Or_Serial_Port:
                    // The header depends on the flag only for this column; every other column
                    // ignores isSerialOnly.
                    description = isSerialOnly
                        ? Translator.Lang.GetString("@SiteDashboard.Col.SerialPort")
                        : Translator.Lang.GetString("@SiteDashboard.Col.IpPort");
                    break;
                case SiteDashboardColumns.ConnState:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.ConnState");
                    break;
                case SiteDashboardColumns.Status:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.Status");
                    break;
                case SiteDashboardColumns.Alerts:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.Alerts");
                    break;
                case SiteDashboardColumns.Alarms:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.Alarms");
                    break;
                case SiteDashboardColumns.Role_State:
                    description = Translator.Lang.GetString("@SiteDashboard.Col.RoleState");
                    break;
            }

            return description;
        }
    }
}
