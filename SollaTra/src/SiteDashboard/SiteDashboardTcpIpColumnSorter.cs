/*
 * Orders dashboard list view items by the column in SortColumn through the non-generic IComparer.
 * Each item's Tag must be a MelderiaNetConnection. Compare reads the key for that column and, for
 * every column except site number and connection name, breaks ties with the site number comparer.
 * The result is negated at the very end when SortOrder is Descending. SortColumn and SortOrder
 * have to be set before a sort runs, because Compare reads them on every call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using SytaDor.Connections;
using System.Collections;
using System.Linq;
using CPFormsControlsLib.General;

namespace SollaTra.SiteDashboard
{
    public class SiteDashboardTcpIpColumnSorter : IComparer
    {
        /// <summary>
        /// Any column value that has no case in Compare's switch makes every comparison throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SiteDashboardColumns SortColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Only Descending changes the result; Ascending and None both keep ascending order.
        /// </summary>
        public SortOrder SortOrder
        {
            get;
            set;
        }

        /// <summary>
        /// These comparers are created once per sorter and reused for every comparison.
        /// </summary>
        private AlphaNumericComparer anComparer = new AlphaNumericComparer();
        private IpAddrComparer ipCompaper = new IpAddrComparer();
        private SiteDashboardSiteNumberComparer siteNumComparer = new SiteDashboardSiteNumberComparer();


        public int Compare(object x, object y)
        {
            int result = 0;

            // A non-ListViewItem argument becomes null here and then fails on the Tag access
            // below.
            ListViewItem lvX = x as ListViewItem;
            ListViewItem lvY = y as ListViewItem;

            // Each item's Tag must be a MelderiaNetConnection; the cast throws otherwise.
            MelderiaNetConnection defX = (MelderiaNetConnection)lvX.Tag;
            MelderiaNetConnection defY = (MelderiaNetConnection)lvY.Tag;

            switch (SortColumn)
            {
                case SiteDashboardColumns.SiteNumber:
                    // Known site numbers sort ascending, and unknown ones (-1 or below) sort after
                    // them.
                    result = siteNumComparer.Compare(lvX, lvY);
                    break;
                case SiteDashboardColumns.ConnName:
                    // The subitem index is the enum value cast to int, so the enum order must
                    // match the list view's column order.
                    result = anComparer.Compare(lvX.SubItems[(int)SiteDashboardColumns.ConnName].Text, lvY.SubItems[(int)SiteDashboardColumns.ConnName].Text);
                    break;
                case SiteDashboardColumns.IP_Port_Or_Serial_Port:

                    // Both connections' Args must be MelderiaSocketConnectionArgs; any other type
                    // throws InvalidCastException.
                    MelderiaSocketConnectionArgs xMelderiaSocketConnectionArgs = (MelderiaSocketConnectionArgs)defX.Args;
                    MelderiaSocketConnectionArgs yMelderiaSocketConnectionArgs = (MelderiaSocketConnectionArgs)defY.Args;

                    // IPAddress.Parse accepts only a literal address and throws FormatException
                    // for anything else, such as a host name.
                    IPAddress xAddr = IPAddress.Parse(xMelderiaSocketConnectionArgs.Host);
                    IPAddress yAddr = IPAddress.Parse(yMelderiaSocketConnectionArgs.Host);

                    result = ipCompaper.Compare(xAddr, yAddr);

                    if (result == 0)
                    {
                        result = xMelderiaSocketConnectionArgs.Port.CompareTo(yMelderiaSocketConnectionArgs.Port);
                    }

                    break;
                case SiteDashboardColumns.ConnState:
                    result = (String.Compare(lvX.SubItems[(int)SiteDashboardColumns.ConnState].Text, lvY.SubItems[(int)SiteDashboardColumns.ConnState].Text, StringComparison.CurrentCulture));

                    if (result == 0)
                    {
                        result = siteNumComparer.Compare(lvX, lvY);
                    }
                    break;
                case SiteDashboardColumns.Status:
                    result = (String.Compare(lvX.SubItems[(int)SiteDashboardColumns.Status].Text, lvY.SubItems[(int)SiteDashboardColumns.Status].Text, StringComparison.CurrentCulture));
                    
                    if (result == 0)
                    {
                        result = siteNumComparer.Compare(lvX, lvY);
                    }
                    break;
                case SiteDashboardColumns.Alerts:
                    
                    //Make sure that we have actual connection data yet
                    if (defX.LastKnownControllerAlerts != null)
                    {
                        // A null LastKnownControllerAlerts means no data yet, and items with data
                        // come first. For example, flag counts 2, 5 and unknown sort in that
                        // order.
                        if (defY.LastKnownControllerAlerts != null)
                        {
                            result = defX.LastKnownControllerAlerts.FlagCount.CompareTo(defY.LastKnownControllerAlerts.FlagCount);
                        }
                        else
                        {
                            result = -1; // y is unknown, so bring x to the front
                        }
                    }
                    else if (defY.LastKnownControllerAlerts != null)
                    {
                        result = 1; // x is unknown, so push back on the y
                    }
                    else
                    {
                        result = 0; // Unknown equals unknown, x == y
                    }

                    if (result == 0)
                    {
                        result = siteNumComparer.Compare(lvX, lvY);
                    }

                    break;
                case SiteDashboardColumns.Alarms:
                    // Both sums run before the support check, so LastKnownRepeaterAlarms must be
                    // non-null on both items; Sum throws on a null source.
                    int xAlarmCount = defX.LastKnownRepeaterAlarms.Sum(item => item.AlarmCount);
                    int yAlarmCount = defY.LastKnownRepeaterAlarms.Sum(item => item.AlarmCount);
                    
                    //Make sure that we have actual connection data yet
                    if (defX.IsSupportsAlertsAlarms && defX.LastKnownControllerAlerts != null)
                    {
                        // Alarm counts are compared only when both items support alerts and alarms
                        // and have alert data; otherwise a known item sorts before an unknown one.
                        if (defY.IsSupportsAlertsAlarms && defY.LastKnownControllerAlerts != null)
                        {
                            result = xAlarmCount.CompareTo(yAlarmCount);
                        }
                        else
                        {
                            result = -1; // y is unknown, so bring x to the front
                        }
                    }
                    else if (defY.IsSupportsAlertsAlarms && defY.LastKnownControllerAlerts != null)
                    {
                        result = 1; // x is unknown, so push back on the y
                    }
                    else
                    {
                        result = 0; // Unknown equals unknown, x == y
                    }

                    if (result == 0)
                    {
                        result = siteNumComparer.Compare(lvX, lvY);
                    }

                    break;
                case SiteDashboardColumns.Role_State:
                    result = (String.Compare(lvX.SubItems[(int)SiteDashboardColumns.Role_State].Text, lvY.SubItems[(int)SiteDashboardColumns.Role_State].Text, StringComparison.CurrentCulture));
                    if (result == 0)
                    {
                        result = siteNumComparer.Compare(lvX, lvY);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Negation comes after the tie-breakers, so a descending sort also reverses them. With
            // equal states, site 7 then comes before site 3, and unknown sites come first.
            if (SortOrder == SortOrder.Descending)
                result = -result;

            return result;
        }
    }
}
