/*
 * Uses the main window's Connect > Socket dialog to add a second StandIn controller to a running
 * session. The first controller comes from the start line. The second is typed into the dialog,
 * and the test then checks the connection manager, the controller's session and the remembered
 * port file.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SytaDor.Connections;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    /// <summary>
    /// In the "Main window" collection because it runs Main and reads Main.appPath.
    /// </summary>
    [Collection("Main window")]
    public class SocketConnectTests
    {
        /// <summary>
        /// Connect > Socket in the main window, a second controller's host and port typed: the
        /// connection manager holds that controller too and logs it in, and the port is remembered.
        /// </summary>
        [Fact]
        public void SocketConnectAddsTheTypedControllerAndLogsItIn()
        {
            using (StandIn standIn = new StandIn())
            using (StandIn second = new StandIn())
            {
                string[] args = standIn.StartLine();
                RunWindow(new Main(args), form =>
                {
                    Main main = (Main)form;
                    // The dialog is used only after the first site is selected.
                    PumpUntil(() => main.SelectedConnection != null, "first site selected");
                    AnswerDialogs(main, dialog =>
                    {
                        Find<TextBox>(dialog, "txtHost").Text = "127.0.0.1";
                        // Only the port differs from the first controller; both listen on
                        // loopback.
                        Find<NumericUpDown>(dialog, "nudPort").Value = second.Controller.Port;
                        Click(dialog, "btnOk");
                    }, () => Click(main, "socketToolStripMenuItem"));

                    // The manager is looked up among the main window's members by name.
                    MelderiaNetConnMgr netConnMgr = Find<MelderiaNetConnMgr>(main, "netConnMgr");
                    // The typed controller is expected as the second connection, after the one
                    // from the start line.
                    PumpUntil(() => netConnMgr.Connections.Count == 2
                        && netConnMgr.Connections[1].Status == MelderiaNetConnection.NncStatus.ConnectionEstablished, "second site connected");
                    Assert.True(second.Controller.Sessions.Single().IsAuthenticated);
                });

                // The port is stored as invariant-culture digits in Port.txt under the application
                // path.
                Assert.Equal(second.Controller.Port.ToString(CultureInfo.InvariantCulture), File.ReadAllText(Main.appPath + "\\Port.txt"));
            }
        }
    }
}
