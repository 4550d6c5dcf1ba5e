using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SollaTra.Tests.FormRunner;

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
                int selectedSiteNumber = -1;
                RunWindow(new Main(standIn.StartLine()), form =>
                {
                    Main main = (Main)form;
                    PumpUntil(() => main.SelectedConnection != null && main.SelectedConnection.LastKnownConfiguration != null, "site selected");
                    selectedSiteNumber = main.SelectedConnection.LastKnownConfiguration.LOCAL_SITE_ID;
                });

                Assert.Equal(standIn.State.SiteId, selectedSiteNumber);
            }
        }
    }
}
