using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SytaDor.Connections;

namespace SollaTra.SiteDashboard
{
    public static class SiteDashboardIconExt
    {
        private static readonly SiteDashboardIcon[] cachedValues = Enum.GetValues(typeof(SiteDashboardIcon)).Cast<SiteDashboardIcon>().ToArray();

        /// <summary>
        /// Every icon, in declaration order.
        /// </summary>
        public static SiteDashboardIcon[] GetCachedValues()
        {
            return cachedValues;
        }

        /// <summary>
        /// The fill colour of the icon's box.
        /// </summary>
        public static Color GetDisplayColor(this SiteDashboardIcon icon)
        {
            Color color = Color.White;

            switch (icon)
            {
                case SiteDashboardIcon.NOT_SELECTED_XRC:
                    color = Color.LightGreen;
                    break;
                case SiteDashboardIcon.SELECTED:
                    color = Color.RoyalBlue;
                    break;
                case SiteDashboardIcon.CONNECTED:
                    color = Color.Green;
                    break;
                case SiteDashboardIcon.NOT_SELECTED_XRI:
                    color = Color.LightSkyBlue;
                    break;
                case SiteDashboardIcon.FAULTED:
                    color = Color.Red;
                    break;
                case SiteDashboardIcon.OUT_OF_NETWORK:
                    color = Color.Black;
                    break;
                case SiteDashboardIcon.NM_UPDATE_NEEDED:
                    color = Color.Orange;
                    break;
                case SiteDashboardIcon.NOT_CONNECTED:
                    color = Color.Gray;
                    break;
            }

            return color;
        }

        /// <summary>
        /// A selectable site (ConnectionEstablished) is CONNECTED, or FAULTED while it reports
        /// alerts or alarms. A site logged in but not selectable (Connected) is NM_UPDATE_NEEDED when
        /// it asks for a newer program, else NOT_SELECTED_XRC or NOT_SELECTED_XRI by its device. A
        /// site of another network is OUT_OF_NETWORK; every other one, or none, NOT_CONNECTED.
        /// </summary>
        public static SiteDashboardIcon GetIconForConStatus(MelderiaNetConnection conn)
        {
            SiteDashboardIcon icon = SiteDashboardIcon.NOT_CONNECTED;

            if (conn != null)
            {
                if (conn.IsOutOfNetwork)
                {
                    icon = SiteDashboardIcon.OUT_OF_NETWORK;
                }
                else if (conn.Status == MelderiaNetConnection.NncStatus.ConnectionEstablished)
                {
                    bool isFaulted = conn.LastKnownControllerAlerts != null
                        && (conn.LastKnownControllerAlerts.FlagCount > 0 || conn.LastKnownRepeaterAlarms.Sum(alarm => alarm.AlarmCount) > 0);
                    icon = isFaulted ? SiteDashboardIcon.FAULTED : SiteDashboardIcon.CONNECTED;
                }
                else if (conn.Status == MelderiaNetConnection.NncStatus.Connected)
                {
                    if (conn.IsNmUpdateRequired(Application.ProductVersion))
                    {
                        icon = SiteDashboardIcon.NM_UPDATE_NEEDED;
                    }
                    else if (conn.Args.Device == (int)MelderiaConnectionDevices.XRC_MOBILE)
                    {
                        icon = SiteDashboardIcon.NOT_SELECTED_XRI;
                    }
                    else
                    {
                        icon = SiteDashboardIcon.NOT_SELECTED_XRC;
                    }
                }
            }

            return icon;
        }
    }
}
