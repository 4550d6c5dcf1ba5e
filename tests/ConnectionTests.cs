using System.Threading;
using SytaDor.auth;
using SytaDor.Connections;
using SytaDor.Features.Disconnected;
using Trident;
using Xunit;

namespace SollaTra.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void WrongTokenOrPasswordEndsUnauthorized()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnMgr mgr = new MelderiaNetConnMgr(standIn.Args("WRONG"), new CpDeviceInfoCache("."));
                // The handler is attached before Start so the manager's completion event cannot be
                // missed; the wait gives up after ten seconds.
                ManualResetEventSlim attempted = new ManualResetEventSlim();
                mgr.AllConnectionsAndDownloadsAttempted += (s, e) => attempted.Set();
                mgr.Start();
                Assert.True(attempted.Wait(10000));
                Assert.Equal(MelderiaNetConnection.NncStatus.Unauthorized, mgr.Connections[0].Status);
                // A refused connection leaves none selected.
                Assert.Null(mgr.CurrentlySelectedConnection);

                // Empty Args plus UserLoginArgs make this connection log in by user name and a
                // password encoded with ByteShift.
                MelderiaNetConnection byPassword = new MelderiaNetConnection
                {
                    Args = standIn.Args(""),
                    UserLoginArgs = new UserArgs { Username = StandIn.USER, EncryptedPasswordLegacy = ByteShift.EncryptPasswordAscii("guess") }
                };
                byPassword.Connect();
                StandIn.WaitFor(() => byPassword.Status == MelderiaNetConnection.NncStatus.Unauthorized, "refused");
            }
        }

        [Fact]
        public void PasswordLoginThenControllerClosingIsAConnectionLoss()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = new MelderiaNetConnection
                {
                    Args = standIn.Args(""),
                    UserLoginArgs = new UserArgs { Username = StandIn.USER, EncryptedPasswordLegacy = ByteShift.EncryptPasswordAscii(StandIn.PASSWORD) }
                };
                Assert.True(conn.Connect());
                StandIn.WaitFor(() => conn.Status == MelderiaNetConnection.NncStatus.Connected, "logged in");
                Assert.Equal(StandIn.TOKEN, conn.SecurityToken);

                standIn.Controller.Stop();
                StandIn.WaitFor(() => conn.Status == MelderiaNetConnection.NncStatus.Disconnected, "loss reported");
                Assert.False(conn.IsAuthenticated);
            }
        }
    }
}
