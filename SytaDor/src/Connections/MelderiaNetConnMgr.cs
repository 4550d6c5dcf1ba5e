using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SytaDor.auth;
using SytaDor.Features.Disconnected;

namespace SytaDor.Connections
{
    public delegate void SelConnChangedHandler(object sender, SelConnChangedEventArgs args);

    public class SelConnChangedEventArgs : EventArgs
    {
        public MelderiaNetConnection NewSelConnection { get; set; }
    }

    /// <summary>
    /// The program's controllers: one connection for each controller the start arguments name,
    /// and for each one the Connect menu adds.
    /// Start connects them all, each on a worker thread, and runs each one's initial downloads once
    /// it is logged in. The first controller whose downloads succeed names the network
    /// (WinnerNetworkIdChosen) and becomes the selected site; a controller of another network is
    /// marked out of network. AllConnectionsAndDownloadsAttempted follows the last attempt.
    /// </summary>
    public class MelderiaNetConnMgr
    {
        private readonly object lockSelection = new object();
        private readonly CpDeviceInfoCache deviceInfoCache;
        private int attemptsLeft;
        private int? winnerNetworkId;
        private MelderiaNetConnection currentlySelectedConnection;

        public event EventHandler WinnerNetworkIdChosen;
        public event EventHandler AllConnectionsAndDownloadsAttempted;
        public event SelConnChangedHandler SelConnChanged;

        public MelderiaNetConnMgr(MelderiaConnectionArgs args, CpDeviceInfoCache deviceInfoCache)
        {
            this.deviceInfoCache = deviceInfoCache;
            Connections = new List<MelderiaNetConnection>();

            MelderiaGroupConnectionArgs group = args as MelderiaGroupConnectionArgs;
            IEnumerable<MelderiaSingleConnectionArgs> all = group != null
                ? (IEnumerable<MelderiaSingleConnectionArgs>)group.ArgumentsList
                : new[] { (MelderiaSingleConnectionArgs)args };
            foreach (MelderiaSingleConnectionArgs single in all)
            {
                MelderiaSocketConnArgsWithInitialStatus withStatus = single as MelderiaSocketConnArgsWithInitialStatus;
                // A controller that was offline when the group file was written is listed, not
                // connected; the user can connect it from the site dashboard.
                MelderiaNetConnection conn = withStatus != null && withStatus.InitialStatus == MelderiaNetConnection.NncStatus.Disconnected
                    ? new MelderiaNetConnection(MelderiaNetConnection.NncStatus.Disconnected)
                    : new MelderiaNetConnection();
                Add(conn, single);
            }
        }

        public List<MelderiaNetConnection> Connections { get; private set; }

        public MelderiaNetConnection CurrentlySelectedConnection
        {
            get
            {
                lock (lockSelection)
                {
                    return currentlySelectedConnection;
                }
            }
        }

        public bool IsSerialOnly
        {
            get { return Connections.All(c => c.Args is MelderiaSerialConnectionArgs); }
        }

        /// <summary>
        /// False when there is no controller to connect.
        /// </summary>
        public bool Start()
        {
            List<MelderiaNetConnection> toConnect = Connections.Where(c => !c.IsConnectionAttempted).ToList();
            attemptsLeft = toConnect.Count;
            if (attemptsLeft == 0)
            {
                RaiseAllAttempted();
            }
            foreach (MelderiaNetConnection conn in toConnect)
            {
                ThreadPool.QueueUserWorkItem(state => ConnectAndDownload((MelderiaNetConnection)state, false), conn);
            }
            return Connections.Count > 0;
        }

        /// <summary>
        /// Adds a controller (the Connect menu) and connects it as Start does; a later
        /// AllConnectionsAndDownloadsAttempted follows its attempt too.
        /// </summary>
        public void AddConnection(MelderiaSingleConnectionArgs args)
        {
            MelderiaNetConnection conn = new MelderiaNetConnection();
            Add(conn, args);
            Interlocked.Increment(ref attemptsLeft);
            ThreadPool.QueueUserWorkItem(state => ConnectAndDownload(conn, false));
        }

        private void Add(MelderiaNetConnection conn, MelderiaSingleConnectionArgs args)
        {
            conn.Args = args;
            conn.SecurityToken = args.SecurityToken ?? "";
            conn.UserLoginArgs = new UserArgs { Username = args.UserName };
            Connections.Add(conn);
        }

        public void ChangeSelectedSite(MelderiaNetConnection conn)
        {
            lock (lockSelection)
            {
                currentlySelectedConnection = conn;
            }
            SelConnChangedHandler handler = SelConnChanged;
            if (handler != null)
            {
                handler(this, new SelConnChangedEventArgs { NewSelConnection = conn });
            }
        }

        public void Reconnect(MelderiaNetConnection conn)
        {
            ThreadPool.QueueUserWorkItem(state => ConnectAndDownload(conn, true));
        }

        public void Disconnect(MelderiaNetConnection conn)
        {
            conn.Disconnect();
        }

        /// <summary>
        /// Connects, waits until the login ends one way or the other, and runs the initial
        /// downloads of a logged-in controller.
        /// </summary>
        private void ConnectAndDownload(MelderiaNetConnection conn, bool isReconnect)
        {
            using (ManualResetEventSlim loginEnded = new ManualResetEventSlim(false))
            {
                NetConStatusChangedHandler onStatus = (sender, args) =>
                {
                    if (args.Status == MelderiaNetConnection.NncStatus.Connected
                        || args.Status == MelderiaNetConnection.NncStatus.Unauthorized
                        || args.Status == MelderiaNetConnection.NncStatus.Disconnected)
                    {
                        loginEnded.Set();
                    }
                };
                conn.ConnStatusChanged += onStatus;
                bool connected = isReconnect ? conn.Reconnect() : conn.Connect();
                if (connected)
                {
                    loginEnded.Wait();
                }
                conn.ConnStatusChanged -= onStatus;
            }

            if (conn.IsAuthenticated && conn.DoInitialDownloads())
            {
                ChooseNetwork(conn);
            }
            if (!isReconnect && Interlocked.Decrement(ref attemptsLeft) == 0)
            {
                RaiseAllAttempted();
            }
        }

        private void ChooseNetwork(MelderiaNetConnection conn)
        {
            int networkId = conn.LastKnownConfiguration != null ? conn.LastKnownConfiguration.LOCAL_NET_ID : 0;
            bool isWinner = false;
            lock (lockSelection)
            {
                if (winnerNetworkId == null)
                {
                    winnerNetworkId = networkId;
                    isWinner = true;
                }
                conn.IsOutOfNetwork = networkId != winnerNetworkId;
            }
            if (isWinner)
            {
                ChangeSelectedSite(conn);
                EventHandler handler = WinnerNetworkIdChosen;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else if (conn == CurrentlySelectedConnection)
            {
                // The selected site came back (after a reboot or a reconnect): it is shown afresh.
                ChangeSelectedSite(conn);
            }
        }

        private void RaiseAllAttempted()
        {
            EventHandler handler = AllConnectionsAndDownloadsAttempted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
