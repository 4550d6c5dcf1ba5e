using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SytaDor.Connections;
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

        /// <summary>
        /// A serial start line of the minimum seven arguments, without the device type, is a serial
        /// connection to a CP controller (device 0).
        /// </summary>
        [Fact]
        public void SerialStartLineWithoutDeviceTypeIsACpSerialConnection()
        {
            string[] startLine = { StandIn.TOKEN, StandIn.USER, "1", "/dev/ttyS0", "9600", "false", "null" };
            MelderiaSerialConnectionArgs args = Assert.IsType<MelderiaSerialConnectionArgs>(new NmMainArgumentsParser().ParseArgs(startLine));

            Assert.Equal("/dev/ttyS0", args.PortName);
            Assert.Equal(0, args.Device);
        }

        /// <summary>
        /// Settings > Configuration, answered with no CP configuration: the window says so and
        /// closes as it opens, and the menu item is given back, unmarked, to open it again.
        /// </summary>
        [Fact]
        public void ConfigurationWindowClosedAsItOpensGivesItsMenuItemBack()
        {
            using (StandIn standIn = new StandIn())
            {
                RunWindow(new Main(standIn.StartLine()), form =>
                {
                    ToolStripMenuItem configuration = Find<ToolStripMenuItem>(form, "configurationToolStripMenuItem");
                    string text = configuration.Text;
                    PumpUntil(() => ((Main)form).SelectedConnection != null && configuration.Enabled, "site selected");
                    standIn.State.IsXri = true;

                    Assert.Equal("@MelderiaConfigForm_Read_KEY_1", AnswerMessages(form, () => Click(form, "configurationToolStripMenuItem"), DialogResult.OK));

                    Assert.True(configuration.Enabled);
                    Assert.Equal(text, configuration.Text);
                });
            }
        }
    }
}
