using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SollaTra.Tests
{
    /// <summary>
    /// Windows Forms under Mono serves one UI thread at a time: the tests that run a window share
    /// one collection, so they do not run in parallel.
    /// </summary>
    [Collection("Main window")]
    public class MainFormTests
    {
        /// <summary>
        /// The program's start line for a socket connection (token, user, 0, host, port, device,
        /// one more) brings the main window to the stand-in's site once it is shown.
        /// </summary>
        [Fact]
        public void MainStartedWithSocketArgumentsSelectsTheStandInSite()
        {
            using (StandIn standIn = new StandIn())
            {
                string[] args = standIn.StartLine();
                int selectedSiteNumber = -1;
                Exception failure = null;

                Thread uiThread = new Thread(() =>
                {
                    try
                    {
                        using (Main main = new Main(args))
                        using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 100 })
                        {
                            DateTime deadline = DateTime.Now.AddSeconds(20);
                            poll.Tick += (sender, e) =>
                            {
                                if (main.SelectedConnection != null && main.SelectedConnection.LastKnownConfiguration != null)
                                {
                                    selectedSiteNumber = main.SelectedConnection.LastKnownConfiguration.LOCAL_SITE_ID;
                                    main.Close();
                                }
                                else if (DateTime.Now > deadline)
                                {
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
                Assert.Equal(standIn.State.SiteId, selectedSiteNumber);
            }
        }
    }
}
