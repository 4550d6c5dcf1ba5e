using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CPFormsControlsLib.General;
using CPFormsControlsLib.XclControlsLib;
using SollaTra.SiteDashboard;
using SytaDor.AlertsAlarms;
using SytaDor.Connections;
using Xunit;

namespace SollaTra.Tests
{
    [Collection("Main window")]
    public class SiteDashboardTests
    {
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
                standInB.State.Config["LOCAL_SITE_ID"] = "2";
                string groupFile = Path.GetTempFileName();
                File.WriteAllText(groupFile, GroupStartTests.GroupFileEntry("SiteA", standInA).Replace(":4|", ":6|") + GroupStartTests.GroupFileEntry("SiteB", standInB));

                LvwPreventDeselect list = null;
                ListViewItem rowA = null;
                ListViewItem rowB = null;
                ToolStripItem refresh = null;
                Func<ListViewItem, MelderiaNetConnection> conn = row => (MelderiaNetConnection)row.Tag;
                Func<Main, bool>[] steps =
                {
                    main =>
                    {
                        Form dashboard = main.MdiChildren.OfType<SiteDashboardForm>().SingleOrDefault();
                        list = dashboard == null ? null : (LvwPreventDeselect)dashboard.Controls["lvSiteDashBoard"];
                        if (list == null || list.Items.Count != 2 || main.SelectedConnection == null)
                        {
                            return false;
                        }
                        rowA = list.Items.Cast<ListViewItem>().Single(i => conn(i).Args.ConnectionName == "SiteA");
                        rowB = list.Items.Cast<ListViewItem>().Single(i => conn(i).Args.ConnectionName == "SiteB");
                        refresh = ((ToolStrip)dashboard.Controls["tsSiteDashboard"]).Items["tsbRefresh"];
                        Assert.Same(conn(rowB), main.SelectedConnection);
                        Assert.Equal(MelderiaNetConnection.NncStatus.Disconnected, conn(rowA).Status);
                        Assert.Empty(standInA.Controller.Sessions);
                        return true;
                    },
                    main =>
                    {
                        System.Windows.Forms.Timer dialogFiller = new System.Windows.Forms.Timer { Interval = 100 };
                        dialogFiller.Tick += (sender, e) =>
                        {
                            SiteReconnectForm dialog = Application.OpenForms.OfType<SiteReconnectForm>().FirstOrDefault();
                            if (dialog != null)
                            {
                                dialogFiller.Stop();
                                dialog.Controls["txtPassword"].Text = StandIn.PASSWORD;
                                ((Button)dialog.Controls["btnOk"]).PerformClick();
                            }
                        };
                        dialogFiller.Start();
                        ClickContextMenuItem(list, rowA, "connectToolStripMenuItem");
                        return true;
                    },
                    main => conn(rowA).Status == MelderiaNetConnection.NncStatus.ConnectionEstablished,
                    main =>
                    {
                        Assert.True(standInA.Controller.Sessions.Single().IsAuthenticated);
                        // A quick click: the release is handled while the dashboard validates the press.
                        Point point = Center(rowA);
                        list.BeginInvoke(new MethodInvoker(() => Send(list, WM_LBUTTONUP, point)));
                        Send(list, WM_LBUTTONDOWN, point);
                        Assert.Same(conn(rowA), main.SelectedConnection);
                        Assert.Equal(1, Main.siteId);
                        ClickContextMenuItem(list, rowA, "disconnectToolStripMenuItem");
                        return true;
                    },
                    main => conn(rowA).Status == MelderiaNetConnection.NncStatus.Disconnected && standInA.Controller.Sessions.Count == 0,
                    main =>
                    {
                        standInB.State.ControllerFaults = new MelderiaAlarmsAlertsContainer { Flags = 0x3 };
                        refresh.PerformClick();
                        return true;
                    },
                    main => refresh.Enabled && rowB.SubItems[(int)SiteDashboardColumns.Alerts].Text == "2"
                };

                try
                {
                    int stepsDone = RunMain(GroupStartTests.GroupArgs(groupFile), steps);
                    Assert.Equal(steps.Length, stepsDone);
                }
                finally
                {
                    File.Delete(groupFile);
                }
            }
        }

        private static Point Center(ListViewItem item)
        {
            return new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
        }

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
            Send(list, WM_RBUTTONDOWN, Center(row));
            ToolStripItem item = list.ContextMenuStrip.Items[itemName];
            Assert.True(item.Enabled, itemName);
            list.ContextMenuStrip.Close();
            item.PerformClick();
        }

        /// <summary>
        /// Runs the main window with the start line, and on its UI thread the steps one after the
        /// other (a step returning false is tried again); returns the number of steps done.
        /// </summary>
        private static int RunMain(string[] args, Func<Main, bool>[] steps)
        {
            int stepsDone = 0;
            Exception failure = null;
            Thread uiThread = new Thread(() =>
            {
                try
                {
                    using (Main main = new Main(args))
                    using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        DateTime deadline = DateTime.Now.AddSeconds(40);
                        bool isBusy = false;
                        poll.Tick += (sender, e) =>
                        {
                            if (isBusy)
                            {
                                return;
                            }
                            isBusy = true;
                            try
                            {
                                if (steps[stepsDone](main))
                                {
                                    stepsDone++;
                                }
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                            }
                            isBusy = false;
                            if (failure != null || stepsDone == steps.Length || DateTime.Now > deadline)
                            {
                                poll.Stop();
                                main.Close();
                            }
                        };
                        main.Shown += (sender, e) => poll.Start();
                        Application.Run(main);
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            uiThread.Join();

            Assert.Null(failure);
            return stepsDone;
        }
    }
}
