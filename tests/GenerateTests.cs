using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SytaDor;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    public class GenerateTests
    {
        /// <summary>
        /// Generate > Users in the main window, a number typed and Generate clicked: that many users
        /// are made on the selected site.
        /// </summary>
        [Fact]
        public void GenerateMakesTheTypedNumberOfUsersOnTheSite()
        {
            using (StandIn standIn = new StandIn())
            {
                string[] args = standIn.StartLine();
                RunWindow(new Main(args), form =>
                {
                    Main main = (Main)form;
                    // Generation acts on the selected site, so nothing is clicked until the
                    // connection has a known configuration.
                    PumpUntil(() => main.SelectedConnection != null && main.SelectedConnection.LastKnownConfiguration != null, "site selected");
                    Click(main, "usersToolStripMenuItem1");
                    Find<ToolStripTextBox>(main, "tbGenerate").Text = "3";
                    // The message boxes that Generate shows are closed. A modal box left open
                    // would hold the UI thread, and RunWindow's 60 s join would fail.
                    CloseMessages(main, () => Click(main, "btnGenerate"));
                });

                lock (standIn.State.UnitRecords)
                {
                    // Three distinct ids and three records in all mean no user was made twice and
                    // nothing else was added.
                    Assert.Equal(3, standIn.State.UnitRecords.OfType<MelderiaSu>().Select(u => u.Id).Distinct().Count());
                    Assert.Equal(3, standIn.State.UnitRecords.Count);
                }
            }
        }
    }
}
