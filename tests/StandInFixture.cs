using System;
using System.Net;
using System.Threading;
using ControllerStandIn;
using SytaDor.Connections;
using Xunit;

namespace SollaTra.Tests
{
    /// <summary>
    /// A controller stand-in on a free loopback port, and the socket arguments to reach it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string USER = "admin";
        public const string PASSWORD = "secret";
        public const string TOKEN = "TOKEN-1";

        public StandIn(bool isXri = false)
        {
            State = new ControllerState(USER, PASSWORD, isXri ? "XRI-" + TOKEN : TOKEN) { IsXri = isXri };
            Controller = new ControllerStandIn.ControllerStandIn(State);
            Controller.Start(0);
        }

        public ControllerState State { get; private set; }
        public ControllerStandIn.ControllerStandIn Controller { get; private set; }

        public MelderiaSocketConnectionArgs Args(string token = null)
        {
            return new MelderiaSocketConnectionArgs
            {
                IpAddress = IPAddress.Loopback,
                Port = Controller.Port,
                UserName = USER,
                SecurityToken = token ?? State.Token,
                Device = State.IsXri ? AppType.STANDALONE : 0
            };
        }

        /// <summary>
        /// The program's start line for a socket connection to the stand-in (token, user, 0, host,
        /// port, device, one more).
        /// </summary>
        public string[] StartLine()
        {
            return new[] { State.Token, USER, "0", "127.0.0.1", Controller.Port.ToString(System.Globalization.CultureInfo.InvariantCulture), "0", "x" };
        }

        /// <summary>
        /// A connection logged in to the stand-in with its token.
        /// </summary>
        public MelderiaNetConnection Connect()
        {
            MelderiaNetConnection conn = new MelderiaNetConnection { Args = Args(), SecurityToken = State.Token };
            conn.Connect();
            WaitFor(() => conn.Status == MelderiaNetConnection.NncStatus.Connected, "logged in");
            return conn;
        }

        public void Dispose()
        {
            Controller.Stop();
        }

        /// <summary>
        /// Waits up to 10 s for the condition.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition(), what);
        }
    }
}
