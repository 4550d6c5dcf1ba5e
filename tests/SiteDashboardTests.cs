/*
 * Starts the main window from a group file that names two StandIn controllers, then works the site
 * dashboard it opens. Rows are matched to connections through each item's Tag. Mouse clicks are
 * built as Win32 messages and passed straight to the list's message filter, and context menu items
 * are clicked after a right-button press. Each state change is awaited with PumpUntil so the UI
 * thread keeps handling messages.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using CPFormsControlsLib.XclControlsLib;
using SollaTra.SiteDashboard;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another; this one reads the static Main.siteId.
    /// </summary>
    [Collection("Main window")]
    public class SiteDashboardTests
    {
        /// <summary>
        /// Win32 mouse message ids for the left button down and up and the right button down.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONDOWN = 0x0204;

        /// <summary>
        /// A group start whose file lists controller A unconnected and B logged in opens the
        /// dashboard with both. Right-click Connect logs A in with the password the reconnect
        /// dialog asks for; a click on A makes it the selected site and the main window's site
        /// details follow; right-click Disconnect closes A's connection; Refresh fetches the alerts.
        /// </summary>
        [Fact]
        public void DashboardConnectsSelectsDisconnectsAndRefreshesSites()
        {
            using (StandIn standInA = new StandIn())
            using (StandIn standInB = new StandIn())
            {
                // B gets site id 2, so the later check of Main.siteId being 1 shows that A was
                // selected.
                standInB.State.Config["LOCAL_SITE_ID"] = "2";
                string groupFile = Path.GetTempFileName();
                // A's entry differs from B's only by the ":4|" to ":6|" replacement. The test then
                // expects A disconnected and B selected.
                File.WriteAllText(groupFile, GroupStartTests.GroupFileEntry("SiteA", standInA).Replace(":4|", ":6|") + GroupStartTests.GroupFileEntry("SiteB", standInB));

                Func<ListViewItem, MelderiaNetConnection> conn = row => (MelderiaNetConnection)row.Tag;
                try
                {
                    RunWindow(new Main(GroupStartTests.GroupArgs(groupFile)), form =>
                    {
                        Main main = (Main)form;
                        SiteDashboardForm dashboard = null;
                        // Waits until the dashboard is an MDI child with both rows and a site is
                        // selected.
                        PumpUntil(() => (dashboard = main.MdiChildren.OfType<SiteDashboardForm>().SingleOrDefault()) != null
                            && Find<LvwPreventDeselect>(dashboard, "lvSiteDashBoard").Items.Count == 2 && main.SelectedConnection != null, "both sites listed");
                        LvwPreventDeselect list = Find<LvwPreventDeselect>(dashboard, "lvSiteDashBoard");
                        ListViewItem rowA = list.Items.Cast<ListViewItem>().Single(i => conn(i).Args.ConnectionName == "SiteA");
                        ListViewItem rowB = list.Items.Cast<ListViewItem>().Single(i => conn(i).Args.ConnectionName == "SiteB");
                        Assert.Same(conn(rowB), main.SelectedConnection);
                        Assert.Equal(MelderiaNetConnection.NncStatus.Disconnected, conn(rowA).Status);
                        // A's controller holds no session before Connect.
                        Assert.Empty(standInA.Controller.Sessions);

                        // The context menu click opens the reconnect dialog, which the handler
                        // fills in with the password.
                        AnswerDialogs(main, dialog =>
                        {
                            Find<TextBox>(dialog, "txtPassword").Text = StandIn.PASSWORD;
                            Click(dialog, "btnOk");
                        }, () => ClickContextMenuItem(list, rowA, "connectToolStripMenuItem"));
                        PumpUntil(() => conn(rowA).Status == MelderiaNetConnection.NncStatus.ConnectionEstablished, "A connected");

                        Assert.True(standInA.Controller.Sessions.Single().IsAuthenticated);
                        // A quick click: the release is handled while the dashboard validates the press.
                        Point point = Center(rowA);
                        // The button-up is queued on the list's thread before the button-down is
                        // filtered synchronously, so it only runs once that thread pumps messages
                        // during the press.
                        list.BeginInvoke(new MethodInvoker(() => Send(list, WM_LBUTTONUP, point)));
                        Send(list, WM_LBUTTONDOWN, point);
                        Assert.Same(conn(rowA), main.SelectedConnection);
                        // A's site id is 1 because only B's was changed.
                        Assert.Equal(1, Main.siteId);
                        ClickContextMenuItem(list, rowA, "disconnectToolStripMenuItem");
                        // The wait covers both sides: the connection's status and the controller's
                        // session list.
                        PumpUntil(() => conn(rowA).Status == MelderiaNetConnection.NncStatus.Disconnected && standInA.Controller.Sessions.Count == 0, "A disconnected");

                        // After Refresh, B's Alerts column is expected to show "2" for these
                        // flags.
                        standInB.State.ControllerFaults = new MelderiaAlarmsAlertsContainer { Flags = 0x3 };
                        Click(dashboard, "tsbRefresh");
                        // Refresh is disabled while fetching; being enabled again together with
                        // the new count marks the end.
                        PumpUntil(() => Find<ToolStripItem>(dashboard, "tsbRefresh").Enabled && rowB.SubItems[(int)SiteDashboardColumns.Alerts].Text == "2", "alerts refreshed");
                    });
                }
                finally
                {
                    File.Delete(groupFile);
                }
            }
        }

        /// <summary>
        /// Integer division rounds down: bounds X 10, width 101 give x 60.
        /// </summary>
        private static Point Center(ListViewItem item)
        {
            return new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
        }

        /// <summary>
        /// Packs the point as a mouse lParam, with y in the high 16 bits and x in the low 16. The
        /// mask stops a negative x from spilling into y. For example, (60, 20) gives 0x0014003C.
        /// </summary>
        private static bool Send(LvwPreventDeselect list, int msg, Point point)
        {
            Message message = Message.Create(list.Handle, msg, IntPtr.Zero, (IntPtr)((point.Y << 16) | (point.X & 0xFFFF)));
            return list.PreFilterMessage(ref message);
        }

        /// <summary>
        /// Right-clicks the row and clicks the context menu item, which must be enabled.
        /// </summary>
        private static void ClickContextMenuItem(LvwPreventDeselect list, ListViewItem row, string itemName)
        {
            // The right press goes through the same filter, which prepares the menu items for the
            // row under the point.
            Send(list, WM_RBUTTONDOWN, Center(row));
            ToolStripItem item = list.ContextMenuStrip.Items[itemName];
            Assert.True(item.Enabled, itemName);
            // The menu is closed before the click is performed.
            list.ContextMenuStrip.Close();
            item.PerformClick();
        }
    }
}
