using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SytaDor.Connections;
using SytaDor.Features.Disconnected;
using Xunit;

namespace SollaTra.Tests
{
    public class GroupStartTests
    {
        /// <summary>
        /// A group file line as the debug launcher writes it: type, name, host, address, port,
        /// device, token and the state the connection had (4, logged in).
        /// </summary>
        public static string GroupFileEntry(string name, StandIn standIn)
        {
            return string.Format(CultureInfo.InvariantCulture, "1:{0}:127.0.0.1:127.0.0.1:{1}:0:{2}:4|", name, standIn.Controller.Port, standIn.State.Token);
        }

        /// <summary>
        /// The start line of a group start: the user, connection type 2 and the group file.
        /// </summary>
        public static string[] GroupArgs(string groupFilePath)
        {
            // Seven arguments, with the group file at index 3. The same index is where the
            // launcher's start line carries its file below.
            return new[] { "NULL", StandIn.USER, "2", groupFilePath, "NULL", "NULL", "NULL" };
        }

        [Fact]
        public void GroupFileStartConnectsEveryControllerOfTheFile()
        {
            using (StandIn standInA = new StandIn())
            using (StandIn standInB = new StandIn())
            {
                // Site B gets number 2, so the two connections can be told apart by site id.
                standInB.State.Config["LOCAL_SITE_ID"] = "2";
                // A temporary file, deleted in the finally block even when an assertion fails.
                string groupFile = Path.GetTempFileName();
                File.WriteAllText(groupFile, GroupFileEntry("SiteA", standInA) + GroupFileEntry("SiteB", standInB));
                try
                {
                    MelderiaConnectionArgs args = new NmMainArgumentsParser().ParseArgs(GroupArgs(groupFile));
                    MelderiaNetConnMgr mgr = new MelderiaNetConnMgr(args, new CpDeviceInfoCache("."));
                    ManualResetEventSlim attempted = new ManualResetEventSlim();
                    // The event is awaited instead of checking the status at once, because the
                    // connections and downloads run after Start returns.
                    mgr.AllConnectionsAndDownloadsAttempted += (s, e) => attempted.Set();

                    Assert.True(mgr.Start());
                    Assert.True(attempted.Wait(15000));

                    // The connections keep the order of the file's entries.
                    Assert.Equal(new[] { "SiteA", "SiteB" }, mgr.Connections.Select(c => c.Args.ConnectionName));
                    Assert.All(mgr.Connections, c => Assert.Equal(MelderiaNetConnection.NncStatus.ConnectionEstablished, c.Status));
                    Assert.Equal(new[] { 1, 2 }, mgr.Connections.Select(c => c.LastKnownConfiguration.LOCAL_SITE_ID));
                    Assert.True(standInA.Controller.Sessions.Single().IsAuthenticated);
                    Assert.True(standInB.Controller.Sessions.Single().IsAuthenticated);
                }
                finally
                {
                    File.Delete(groupFile);
                }
            }
        }

        /// <summary>
        /// The debug launcher logs in to each controller of its configuration file with the user
        /// and password, and writes a group file that the start-line parser reads back into a
        /// group start with the issued tokens.
        /// </summary>
        [Fact]
        public void DebugLauncherWritesAGroupFileThatGivesAGroupStart()
        {
            using (StandIn standInA = new StandIn())
            using (StandIn standInB = new StandIn())
            {
                string configFile = Path.GetTempFileName();
                // The two lines use ':' and ',' as separators, and the launcher must read both.
                File.WriteAllText(configFile, string.Format(CultureInfo.InvariantCulture,
                    "1:127.0.0.1:{0}:0\n1,127.0.0.1,{1},0\n", standInA.Controller.Port, standInB.Controller.Port));
                ConDebugLauncher launcher = new ConDebugLauncher(new[] { configFile, StandIn.USER, StandIn.PASSWORD });
                // The group file path sits at index 3 of the start line the launcher builds, as in
                // GroupArgs.
                string groupFile = launcher.NMArguments[3];
                ManualResetEventSlim completed = new ManualResetEventSlim();
                launcher.ConnectionsCompleted += (s, e) => completed.Set();
                try
                {
                    launcher.Start();
                    Assert.True(completed.Wait(15000));

                    // The `as` cast gives null if the parser did not produce a group start, so the
                    // next line catches that case.
                    MelderiaGroupConnectionArgs args = new NmMainArgumentsParser().ParseArgs(launcher.NMArguments) as MelderiaGroupConnectionArgs;
                    Assert.NotNull(args);
                    Assert.Equal(new[] { standInA.Controller.Port, standInB.Controller.Port },
                        args.ArgumentsList.Cast<MelderiaSocketConnArgsWithInitialStatus>().Select(a => a.Port));
                    Assert.All(args.ArgumentsList.Cast<MelderiaSocketConnArgsWithInitialStatus>(), a =>
                    {
                        Assert.Equal(StandIn.TOKEN, a.SecurityToken);
                        Assert.Equal(StandIn.USER, a.UserName);
                        // Connected marks a connection already logged in, so a group start made
                        // from this file need not log in again.
                        Assert.Equal(MelderiaNetConnection.NncStatus.Connected, a.InitialStatus);
                    });
                }
                finally
                {
                    File.Delete(configFile);
                    // The launcher's folder is deleted with its group file, so the file must be
                    // the only thing in it.
                    if (File.Exists(groupFile))
                    {
                        File.Delete(groupFile);
                        Directory.Delete(Path.GetDirectoryName(groupFile));
                    }
                }
            }
        }
    }
}
