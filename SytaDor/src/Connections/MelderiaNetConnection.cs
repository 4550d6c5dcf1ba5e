/*
 * Runs one authenticated session with a Melderia or XRT device over a modem, serial or socket
 * transport, and caches what the device reports. Connect (or Reconnect) opens the transport and
 * sends a challenge connect. Incoming messages then drive the handshake: challenge request,
 * challenge answer, then a token request or an access request, and finally Connected. Once
 * Connected, the caller runs DoInitialDownloads, which fills the configuration, device info, user
 * role and alert caches through blocking request/response transactions and moves the status to
 * ConnectionEstablished. Each cache sits behind its own lock object, and status changes reach
 * listeners synchronously through ConnStatusChanged.
 */
using System;
using System.IO;
using SytaDor.auth;
using SytaDor.Encryption;
using SytaDor.Util;
using ComEnum = SytaDor.Util.ComEnum;
using System.Threading;
using CLRCommonClientLicensingManager.ClrCommonClientLicensingManager;
using SytaDor.UserRole;
using SytaDor.AlertsAlarms;
using System.Collections.Generic;

namespace SytaDor.Connections
{
    /// <summary>
    /// Holds the handshake state, the cached device data and the version-gated feature checks for
    /// one connection. Network callbacks (con_CyritraReceived, con_CyritraConnectionLoss) may run
    /// on another thread than the caller, so cached objects are swapped under locks and the flags
    /// are volatile.
    /// </summary>
    public class MelderiaNetConnection
    {
        /// <summary>
        /// Threshold compared against GetMelderiaVersionLong in IsSupportsAlertsAlarms when this
        /// connection is not XRT; a device at or above it can serve alerts and alarms, subject to
        /// the failover check there.
        /// </summary>
        private const long XRC_MINIMUM_VERISON_SUPPORTING_ALERTS_ALARMS = 1103890743398L;
        /// <summary>
        /// Threshold compared against GetXrtVersionLong in IsSupportsAlertsAlarms when this
        /// connection is XRT.
        /// </summary>
        private const long XRT_MINIMUM_VERISON_SUPPORTING_ALERTS_ALARMS = 72344583759331328L;

        /// <summary>
        /// Handshake and session states. Idle is the starting value. The WaitFor states follow the
        /// message exchange, Connected means access was granted, ConnectionEstablished is set only
        /// by a successful DoInitialDownloads, and Unauthorized follows a rejected token or access
        /// request.
        /// </summary>
        public enum NncStatus { WaitForChallenge, WaitForChallengeResponse,
            WaitForTokenResponse, WaitForAccessResponse, Connected, Unauthorized,
            Disconnected, Idle, ConnectionEstablished };

        /// <summary>
        /// Changed only through ChangeStatus or the status-taking constructor, so the transition
        /// filters in ChangeStatus always apply to events.
        /// </summary>
        private NncStatus status = NncStatus.Idle;
        /// <summary>
        /// DateTime.MinValue means no attempt since construction or the last ResetConnectionVars;
        /// Connect sets it only once per reset, so it marks the first of a series of retries.
        /// </summary>
        private DateTime firstConnectionAttempt = DateTime.MinValue;
        private DateTime connectionStartTime = DateTime.MinValue;
        /// <summary>
        /// Counts every Connect call, including ones where no transport could be created; only
        /// ResetConnectionVars sets it back to zero.
        /// </summary>
        private int attemptCount;
        /// <summary>
        /// Each lock object below guards the single cached field that follows it; properties and
        /// Update methods use Monitor.Enter with a lockTaken flag so Exit runs only if the lock was
        /// really acquired.
        /// </summary>
        private object lockLastKnownConfiguration = new object();
        private MelderiaConfig lastKnownConfiguration;
        private object lockLastKnownMelderiaInfo = new object();
        private CyritraMelderiaInfoResp lastKnownMelderiaInfo;
        private object lockLastKnownXrtInfo = new object();
        private CyritraXrtInfoResp lastKnownXrtInfo;
        private object lockLastKnownUserRole = new object();
        private UserRole.UserRolesEnum lastKnownUserRole;
        /// <summary>
        /// Guards both lastKnownControllerAlerts and lastKnownRepeaterAlarms, so the two are
        /// replaced together and a reader never sees the alerts from one response with the alarms
        /// from another.
        /// </summary>
        private object lockLastKnownControllerAlerts = new object();
        private MelderiaAlarmsAlertsContainer lastKnownControllerAlerts;
        /// <summary>
        /// Starts as an empty list rather than null, and is reset to a new empty list whenever
        /// alerts are cleared, so readers can enumerate it without a null check.
        /// </summary>
        private List<MelderiaRepeaterAlarm> lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
        /// <summary>
        /// Stays -1 until a configuration has been read; afterwards it keeps the last LOCAL_SITE_ID
        /// even if the configuration is cleared.
        /// </summary>
        private int lastKnownSiteNum = -1;
        /// <summary>
        /// While true, token responses are ignored by HandleCyritraTokenResponse;
        /// ResetConnectionVars sets it back to false.
        /// </summary>
        private volatile bool isTokenRenewal = false;

        /// <summary>
        /// Set true only when a token is issued on a first connection or access is granted; cleared
        /// by Disconnect, connection loss and ResetConnectionVars. Every Update method checks it
        /// before sending a request.
        /// </summary>
        private volatile bool isAuthenticated = false;
        private volatile bool isConnectionAttempted = false;
        private volatile bool isDownloadsAttempted = false;
        private volatile bool isOutOfNetwork = false;
        /// <summary>
        /// Once set by Reconnect, an issued token is followed by an access request instead of going
        /// straight to Connected.
        /// </summary>
        private volatile bool isReconnect = false;

        public event NetConStatusChangedHandler ConnStatusChanged;
        public event EventHandler AlertsAlarmsUpdated;
        public event EventHandler InitialDownloadsAttempted;
        /// <summary>
        /// Marker text searched for in a token by IsVerfied; its presence makes the token count as
        /// coming from a standalone device.
        /// </summary>
        private string strXRI = "XRI";

        public MelderiaSingleConnectionArgs Args;
        /// <summary>
        /// An empty string means no token; HandleCyritraChallengeResponse then runs the login
        /// sequence instead of an access request.
        /// </summary>
        public string SecurityToken = "";
        /// <summary>
        /// Filled from the token response; empty means no version was reported, and
        /// IsNmUpdateRequired then always returns false.
        /// </summary>
        public String NmVersion = "";
        private MelderiaConnection connection;
        /// <summary>
        /// Chooses the XRT branch (XRT info, no user role) over the Melderia branch in downloads
        /// and feature checks.
        /// </summary>
        private Boolean isXrt = false;

        /// <summary>
        /// Must be set before the handshake reaches the token request and before UpdateUserRole,
        /// since both read Username from it.
        /// </summary>
        public SytaDor.auth.UserArgs UserLoginArgs;

        /// <summary>
        /// Refreshes the cached site number from the current configuration on each read, so a value
        /// learned once survives a later reset of the configuration.
        /// </summary>
        public int LastKnownSiteNum
        {
            get
            {
                if (LastKnownConfiguration != null)
                    lastKnownSiteNum = LastKnownConfiguration.LOCAL_SITE_ID;
                return lastKnownSiteNum;
            }
        }

        /// <summary>
        /// Hands out the configuration object itself; the lock only protects the swap of the
        /// reference, not later use of the object by the caller.
        /// </summary>
        public MelderiaConfig LastKnownConfiguration
        {
            get
            {
                bool lockTaken = false;
                MelderiaConfig temp;
                try
                {
                    Monitor.Enter(lockLastKnownConfiguration, ref lockTaken);
                    temp = lastKnownConfiguration;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownConfiguration);
                }
                return temp;
            }
            set
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockLastKnownConfiguration, ref lockTaken);
                    lastKnownConfiguration = value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownConfiguration);
                }
            }
        }

        /// <summary>
        /// Latest device info response; its version and failover fields feed IsSupportsAlertsAlarms
        /// and most feature checks below.
        /// </summary>
        public CyritraMelderiaInfoResp LastKnownMelderiaInfo
        {
            get
            {
                bool lockTaken = false;
                CyritraMelderiaInfoResp temp;
                try
                {
                    Monitor.Enter(lockLastKnownMelderiaInfo, ref lockTaken);
                    temp = lastKnownMelderiaInfo;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownMelderiaInfo);
                }
                return temp;
            }
            set
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockLastKnownMelderiaInfo, ref lockTaken);
                    lastKnownMelderiaInfo = value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownMelderiaInfo);
                }
            }
        }

        /// <summary>
        /// Latest XRT info response; read by the XRT-only version checks.
        /// </summary>
        public CyritraXrtInfoResp LastKnownXrtInfo
        {
            get
            {
                bool lockTaken = false;
                CyritraXrtInfoResp temp;
                try
                {
                    Monitor.Enter(lockLastKnownXrtInfo, ref lockTaken);
                    temp = lastKnownXrtInfo;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownXrtInfo);
                }
                return temp;
            }
            set
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockLastKnownXrtInfo, ref lockTaken);
                    lastKnownXrtInfo = value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownXrtInfo);
                }
            }
        }

        /// <summary>
        /// Read-only to callers; written by UpdateUserRole and reset to MONITOR by
        /// ResetConnectionVars.
        /// </summary>
        public UserRole.UserRolesEnum LastKnowUserRole
        {
            get
            {
                bool lockTaken = false;
                UserRole.UserRolesEnum temp;
                try
                {
                    Monitor.Enter(lockLastKnownUserRole, ref lockTaken);
                    temp = lastKnownUserRole;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownUserRole);
                }
                return temp;
            }
        }



        /// <summary>
        /// Controller alerts from the last alerts response, or null when alerts are not supported,
        /// the request failed, or the connection was reset.
        /// </summary>
        public MelderiaAlarmsAlertsContainer LastKnownControllerAlerts
        {
            get
            {
                bool lockTaken = false;
                MelderiaAlarmsAlertsContainer temp;
                try
                {
                    Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                    temp = lastKnownControllerAlerts;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                }
                return temp;
            }
        }

        /// <summary>
        /// Uses the controller-alerts lock because the two lists are always replaced as a pair; the
        /// list returned is the live cached instance.
        /// </summary>
        public List<MelderiaRepeaterAlarm> LastKnownRepeaterAlarms
        {
            get
            {
                bool lockTaken = false;
                List<MelderiaRepeaterAlarm> temp;
                try
                {
                    Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                    temp = lastKnownRepeaterAlarms;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                }
                return temp;
            }
        }

        public NncStatus Status
        {
            get { return status; }
        }

        public DateTime FirstConnectionAttempt
        {
            get { return firstConnectionAttempt; }
        }

        public DateTime ConnectionStartTime
        {
            get { return connectionStartTime; }
        }

        public int AttemptCount
        {
            get { return attemptCount; }
        }

        /// <summary>
        /// Public setter lets callers clear or force the flag outside the handshake; every Update
        /// method depends on it.
        /// </summary>
        public bool IsAuthenticated
        {
            get { return isAuthenticated; }
            set { isAuthenticated = value; }
        }

        public bool IsConnectionAttempted
        {
            get { return isConnectionAttempted; }
        }

        public bool IsDownloadsAttempted
        {
            get { return isDownloadsAttempted; }
        }

        /// <summary>
        /// For XRT, support depends only on the XRT version. For Melderia, the version must be high
        /// enough and the device must be stand-alone or the active member of a failover pair, so a
        /// standby controller reports false even with a new version. No cached info means false.
        /// </summary>
        public bool IsSupportsAlertsAlarms
        {
            get
            {
                bool lockTaken = false;
                Boolean bool_isSupportAlertsAlarms = false;

                // Only one of the two locks is taken, chosen by isXrt, so the same lockTaken flag
                // serves both branches.
                if (isXrt)
                {
                    try
                    {
                        Monitor.Enter(lockLastKnownXrtInfo, ref lockTaken);

                        if (lastKnownXrtInfo != null)
                        {
                            if (lastKnownXrtInfo.GetXrtVersionLong >= XRT_MINIMUM_VERISON_SUPPORTING_ALERTS_ALARMS)
                            {
                                bool_isSupportAlertsAlarms = true;
                            }
                        }
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownXrtInfo);
                    }
                }
                else
                {
                    try
                    {
                        Monitor.Enter(lockLastKnownMelderiaInfo, ref lockTaken);

                        if (lastKnownMelderiaInfo != null)
                        {
                            if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= XRC_MINIMUM_VERISON_SUPPORTING_ALERTS_ALARMS)
                            {
                                // A device in a failover pair that is not Active is treated as
                                // unable to serve alerts, even when its version passes.
                                if (lastKnownMelderiaInfo.Role == Failover.FailoverRole.STAND_ALONE || lastKnownMelderiaInfo.State == Failover.FailoverState.Active)
                                {
                                    bool_isSupportAlertsAlarms = true;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownMelderiaInfo);
                    }
                }

                return bool_isSupportAlertsAlarms;
            }
        }

        public bool IsOutOfNetwork
        {
            get { return isOutOfNetwork; }
            set { isOutOfNetwork = value; }
        }

        /// <summary>
        /// compares the nms version from a XRI.response against the local nm version
        /// to check for an update
        /// </summary>
        /// <param name="localNmVersion">the version of the local NM</param>
        public bool IsNmUpdateRequired(String localNmVersion)
        {
            // Returns true only when the device reported a version and the comparer does not judge
            // the local version to be equal to or newer than it.
            bool boolretVal = false;
            Compression.NmComparer nmComparer = new Compression.NmComparer();

            // if a non zero new NMS version, then that means that an NMS update is available
            if (!string.IsNullOrEmpty(NmVersion) && !(nmComparer.IsVersionEqualOrGreater(localNmVersion, NmVersion)))
            {
                boolretVal = true;
            }

            return boolretVal;
        }

        /// <summary>
        /// Requires authentication, cached device info and an in-network connection. Non-standalone
        /// devices also need a cached configuration, while STANDALONE devices pass without one,
        /// matching DoInitialDownloads, which never fetches configuration for them.
        /// </summary>
        public bool IsAuthenticatedAndConfigured
        {
            get
            {
                bool retVal = false;
                if (IsAuthenticated == true && lastKnownConfiguration != null
                    && lastKnownMelderiaInfo != null && isOutOfNetwork == false)
                {
                    retVal = true;
                }
                else if (Args.Device == AppType.STANDALONE && IsAuthenticated == true
                    && lastKnownMelderiaInfo != null && isOutOfNetwork == false)
                {
                    retVal = true;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Transport in use; null until Connect creates one through MakeConnection unless it was
        /// given to the constructor.
        /// </summary>
        public MelderiaConnection Con
        {
            get { return connection; }
        }

        public MelderiaNetConnection()
        {
        }

        /// <summary>
        /// Uses the supplied transport as is, so Connect skips MakeConnection and Args only needs
        /// to be valid for connection.Connect.
        /// </summary>
        public MelderiaNetConnection(MelderiaConnection melderiaCon, Boolean isXrt)
        {
            this.isXrt = isXrt;
            this.connection = melderiaCon;
        }

        /// <summary>
        /// Creates an entry with no transport; a Disconnected or Unauthorized start also marks the
        /// connection as already attempted, so IsConnectionAttempted reads true without any Connect
        /// call.
        /// </summary>
        public MelderiaNetConnection(NncStatus status)
        {
            this.isXrt = false;
            this.status = status;
            if (status == NncStatus.Disconnected || status == NncStatus.Unauthorized)
                this.isConnectionAttempted = true;
        }

        /// <summary>
        /// Clears all cached state and the security token before connecting, so the challenge
        /// response always leads to a fresh token request, and because isReconnect is set the
        /// issued token is then sent in an access request.
        /// </summary>
        public bool Reconnect()
        {
            ResetConnectionVars();
            this.isReconnect = true;
            return Connect();
        }

        /// <summary>
        /// Returns true only when the transport connected and the challenge connect was sent; the
        /// rest of the handshake completes later in the message handlers, so true does not mean
        /// authenticated.
        /// </summary>
        public bool Connect()
        {
            bool retVal = false;

            // Increment connection attempts
            attemptCount++;

            // A transport is built from Args only the first time; later calls reuse it, and if
            // Args matches no known transport type the connection stays null and nothing is
            // attempted.
            if (connection == null)
            {
                MakeConnection();
                if (connection != null)
                    connection.BumpTimeout();
            }

            if (connection != null)
            {
                // Keeps the time of the first attempt across retries until ResetConnectionVars
                // clears it.
                if (firstConnectionAttempt == DateTime.MinValue)
                    firstConnectionAttempt = DateTime.Now;

                connectionStartTime = DateTime.Now;
                // If the status is already Connected, ChangeStatus drops this transition, so
                // listeners see no WaitForChallenge.
                ChangeStatus(NncStatus.WaitForChallenge);

                // Removing both handlers before adding them keeps repeated Connect calls from
                // subscribing twice; delegates built from the same method and target compare
                // equal, and removing one that is not subscribed does nothing.
                connection.CyritraReceived -= new CyritraHandler(con_CyritraReceived);
                connection.CyritraConnectionLoss -= new CyritraConnectionStatus(con_CyritraConnectionLoss);
                connection.CyritraReceived += new CyritraHandler(con_CyritraReceived);
                connection.CyritraConnectionLoss += new CyritraConnectionStatus(con_CyritraConnectionLoss);

                //Connect
                try
                {
                    retVal = connection.Connect(Args);

                    if (retVal == true)
                    {
                        // Starts the handshake; the device replies with a challenge request
                        // handled by HandleCyritraChallengeRequest.
                        SendChallengeConnect();
                    }
                    else
                    {
                        // A failed transport connect is closed at once so the next attempt starts
                        // from a closed transport.
                        connection.Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from connecting or sending the challenge ends in a disconnect
                    // and a false result instead of reaching the caller.
                    connection.Disconnect();
                }
            }
            // Set even when no transport existed, so IsConnectionAttempted only tells that Connect
            // ran.
            isConnectionAttempted = true;
            return retVal;
        }

        /// <summary>
        /// Detaches from the old transport and clears counters, caches, flags, token and NM
        /// version; the transport object itself is kept and reused by the next Connect.
        /// </summary>
        private void ResetConnectionVars()
        {
            //If the old connection is still running, turn it off
            if (connection != null)
            {
                connection.CyritraReceived -= new CyritraHandler(con_CyritraReceived);
                connection.CyritraConnectionLoss -= new CyritraConnectionStatus(con_CyritraConnectionLoss);
            }

            //Set Default Variables
            firstConnectionAttempt = DateTime.MinValue;
            // Each cache is cleared under its own lock, one at a time, so no two locks are ever
            // held together here.
            connectionStartTime = DateTime.MinValue;
            attemptCount = 0;

            bool lockTakenConfig = false;
            try
            {
                Monitor.Enter(lockLastKnownConfiguration, ref lockTakenConfig);
                lastKnownConfiguration = null;
            }
            finally
            {
                if (lockTakenConfig) Monitor.Exit(lockLastKnownConfiguration);
            }

            bool lockTakenMelderiaInfo = false;
            try
            {
                Monitor.Enter(lockLastKnownMelderiaInfo, ref lockTakenMelderiaInfo);
                lastKnownMelderiaInfo = null;
            }
            finally
            {
                if (lockTakenMelderiaInfo) Monitor.Exit(lockLastKnownMelderiaInfo);
            }

            bool lockTakenUserRole = false;
            try
            {
                Monitor.Enter(lockLastKnownUserRole, ref lockTakenUserRole);
                // After a reset the role falls back to MONITOR until UpdateUserRole reads a new
                // one.
                lastKnownUserRole = UserRolesEnum.MONITOR;
            }
            finally
            {
                if (lockTakenUserRole) Monitor.Exit(lockLastKnownUserRole);
            }

            bool lockTakenCA = false;
            try
            {
                Monitor.Enter(lockLastKnownControllerAlerts, ref lockTakenCA);

                lastKnownControllerAlerts = null;
                // A new empty list rather than null keeps the invariant that the repeater alarm
                // list can always be enumerated.
                lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();

            }
            finally
            {
                if (lockTakenCA) Monitor.Exit(lockLastKnownControllerAlerts);
            }


            // The status itself is not reset here; it stays whatever it was until Connect or the
            // handlers change it.
            isTokenRenewal = false;
            isAuthenticated = false;
            isConnectionAttempted = false;
            isDownloadsAttempted = false;
            isOutOfNetwork = false;
            SecurityToken = "";
            NmVersion = "";
        }

        /// <summary>
        /// Called by the transport when the link drops; marks the session as needing a new
        /// handshake, but cached data stays until a reset.
        /// </summary>
        private void con_CyritraConnectionLoss(object sender)
        {
            ChangeStatus(NncStatus.Disconnected);
            isAuthenticated = false;
        }

        /// <summary>
        /// Picks the transport class from the runtime type of Args, testing modem, then serial,
        /// then socket, and the first match wins. It returns false only when Args is null; callers
        /// test connection for null instead.
        /// </summary>
        private bool MakeConnection()
        {
            bool retVal = true;
            //create a properly typed SingleConnectionArgs object
            if (Args != null)
            {
                if (Args is MelderiaModemConnectionArgs)
                {
                    connection = new MelderiaModemConnection();
                }
                else if (Args is MelderiaSerialConnectionArgs)
                {
                    connection = new MelderiaSerialConnection();
                }
                else if (Args is MelderiaSocketConnectionArgs)
                {
                    connection = new MelderiaSocketConnection();
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Filters status changes before notifying: a repeated status, Unauthorized to
        /// Disconnected, and Connected back to any WaitFor state are all dropped without updating
        /// the status. Listeners run synchronously on the calling thread.
        /// </summary>
        private void ChangeStatus(NncStatus updatedStatus)
        {
            // if we are transitioning from unauthorized to disconnected, don't notify listeners
            if (status != updatedStatus)
            {
                // Keeps Unauthorized visible after the Disconnect that follows a rejected login,
                // so listeners still see why the session ended.
                if (status == NncStatus.Unauthorized &&
                    updatedStatus == NncStatus.Disconnected)
                    return;

                // Example: after Connected, a Reconnect calls Connect, which asks for
                // WaitForChallenge; the status stays Connected and no event fires until the
                // handshake ends with Unauthorized or a disconnect.
                if (status == NncStatus.Connected &&
                   (updatedStatus == NncStatus.WaitForAccessResponse ||
                    updatedStatus == NncStatus.WaitForChallenge ||
                    updatedStatus == NncStatus.WaitForChallengeResponse ||
                    updatedStatus == NncStatus.WaitForTokenResponse ))
                {
                    return;
                }


                // otherwise notify listeners
                status = updatedStatus;
                // The event is raised with the new status after the field is updated, so a
                // listener reading Status sees the same value.
                if (ConnStatusChanged != null)
                    ConnStatusChanged(this, new NetConStatusChangedEventArgs(updatedStatus));
            }
        }

        /// <summary>
        /// Dispatches each incoming message by opcode to its handler; the cast relies on each
        /// opcode belonging to its message class. Unlisted opcodes are ignored here.
        /// </summary>
        void con_CyritraReceived(object sender, MelderiaNetMsg msg)
        {
            switch (msg.OpCode)
            {
                case CyritraOpCodes.Ping:
                    {
                        HandleCyritraPing((CyritraPing)msg);
                        break;
                    }
                case CyritraOpCodes.ChallengeRequest:
                    {
                        HandleCyritraChallengeRequest((CyritraChallengeRequest)msg);
                        break;
                    }
                case CyritraOpCodes.ChallengeResponse:
                    {
                        HandleCyritraChallengeResponse((CyritraChallengeResponse)msg);
                        break;
                    }
                case CyritraOpCodes.TokenResponse:
                    {
                        HandleCyritraTokenResponse((CyritraTokenResponse)msg);
                        break;
                    }
                case CyritraOpCodes.AccessResponse:
                    {
                        HandleCyritraAccessResponse((CyritraAccessResponse)msg);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// First handshake message; the status was set to WaitForChallenge in Connect before this
        /// is sent.
        /// </summary>
        private void SendChallengeConnect()
        {
            CyritraChallengeConnect cc = new CyritraChallengeConnect();
            connection.Send(cc);
        }

        /// <summary>
        /// Answers every ping with a pong and extends the transport timeout, which keeps an idle
        /// session alive.
        /// </summary>
        private void HandleCyritraPing(CyritraPing msg)
        {
            CyritraPong pong = new CyritraPong(msg);

            // Replace the generated message id with that of the ping request.
            // We do this so that this unsolicited request-response pair can
            // be matched by the system.
            pong.MessageId.val = (byte[])msg.MessageId.val.Clone();

            if (connection != null)
            {
                connection.Send(pong);
                // Sent only while a transport exists; a ping arriving after the transport was
                // cleared is dropped.
                connection.BumpTimeout();
            }
        }

        /// <summary>
        /// Answers the device challenge by encrypting its challenge code with a Tea instance and
        /// sending the result back; the device then sends a challenge response.
        /// </summary>
        private void HandleCyritraChallengeRequest(CyritraChallengeRequest msg)
        {
            byte[] ch = msg.ChallengeCode;

            CyritraChallengeAnswer ca = new CyritraChallengeAnswer();
            Tea tea = new Tea();
            ca.EncryptedChallengeCode = tea.Encrypt(ch);
            connection.Send(ca);
        }

        /// <summary>
        /// Acts only on an accepted challenge while not yet authenticated, so a repeated accepted
        /// response after login is ignored. A rejected challenge changes nothing here, leaving the
        /// status waiting.
        /// </summary>
        private void HandleCyritraChallengeResponse(CyritraChallengeResponse msg)
        {
            if (msg.ChallengeAccepted == true && !isAuthenticated)
            {
                // With a token from an earlier login the session only needs access approval;
                // without one the user credentials are sent.
                if (!("".Equals(SecurityToken)))
                {
                    SendAccessRequest();
                }
                else
                {
                    // otherwise initiate login sequence
                    ChangeStatus(NncStatus.WaitForTokenResponse);
                    // The token request uses UserLoginArgs, which must be set by this point.
                    SendTokenRequest();
                }
            }
        }

        /// <summary>
        /// Sends the stored token for approval; HandleCyritraAccessResponse moves the status to
        /// Connected or Unauthorized.
        /// </summary>
        private void SendAccessRequest()
        {
            ChangeStatus(NncStatus.WaitForAccessResponse);
            CyritraAccessRequest ar = new CyritraAccessRequest();
            ar.Token = SecurityToken;
            connection.Send(ar);
        }

        /// <summary>
        /// Handles the reply to the login request. An issued token that passes IsVerfied is stored
        /// with the NM version; a first connection is then Connected at once, while a reconnect
        /// still asks for access with the new token. A token that is not issued or fails the check
        /// ends as Unauthorized followed by Disconnect.
        /// </summary>
        private void HandleCyritraTokenResponse(CyritraTokenResponse tr)
        {
            if (isTokenRenewal == false)
            {
                // Example: a standalone socket device whose token lacks the marker gives
                // tokenDevice 0, which differs from STANDALONE, so the login is rejected even if
                // the device issued a token.
                if (IsVerfied(tr.Token))
                {
                    if (tr.TokenIssued)
                    {
                        // Extract NM version info
                        NmVersion = tr.NetworkManagerVersion;

                        // Extract SECURITY_TOKEN from msg
                        SecurityToken = tr.Token;

                        // A first login is taken as authorized by the token alone; no access
                        // request is sent.
                        if (isReconnect == false)
                        {
                            isAuthenticated = true;
                            ChangeStatus(NncStatus.Connected);
                        }
                        else
                        {
                            //Yes, send Access Request.
                            SendAccessRequest();
                        }
                    }
                    else
                    {
                        // Status becomes Unauthorized before Disconnect, so the Disconnected
                        // change that Disconnect asks for is dropped by ChangeStatus.
                        ChangeStatus(NncStatus.Unauthorized);
                        Disconnect();
                    }
                }
                else
                {
                    ChangeStatus(NncStatus.Unauthorized);
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Returns true for every connection except a standalone device on a socket transport,
        /// where the token must contain strXRI exactly when the device type is STANDALONE.
        /// </summary>
        private bool IsVerfied(string prmToken)
        {
            bool retVal = true;
            //if it's a standalone device using sockets, check to see if it is not aligned with its response
            if (Args is MelderiaSocketConnectionArgs && Args.Device == AppType.STANDALONE)
            {
                //convert the token to an int (since, 1 == STANDALONE), if the
                //   int value and the device type do not match then the response
                //   must not be from the same device
                int tokenDevice = prmToken.Contains(strXRI) ? AppType.STANDALONE : 0;
                // Example: Args.Device is STANDALONE and the token contains "XRI", so tokenDevice
                // equals STANDALONE and the token passes.
                if (Args.Device != tokenDevice)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// A refused access ends as Unauthorized followed by Disconnect; granted access sets the
        /// authentication flag before the Connected event, so listeners reacting to it can already
        /// run the Update methods.
        /// </summary>
        private void HandleCyritraAccessResponse(CyritraAccessResponse msg)
        {
            if (msg.AuthorizedConnection == false)
            {
                ChangeStatus(NncStatus.Unauthorized);
                Disconnect();
            }
            else
            {
                isAuthenticated = true;
                ChangeStatus(NncStatus.Connected);
            }
        }

        /// <summary>
        /// Returns the transport result; with no transport the status is still set to Disconnected
        /// but false is returned. Authentication is cleared in every case, even when the transport
        /// reports failure or throws.
        /// </summary>
        public bool Disconnect()
        {
            bool retVal = false;
            try
            {
                if (connection != null)
                {
                    // When the transport reports failure, the status and start time are left
                    // unchanged.
                    retVal = connection.Disconnect();
                    if (retVal == true)
                    {
                        ChangeStatus(NncStatus.Disconnected);
                        connectionStartTime = DateTime.MinValue;
                    }
                }
                else
                {
                    ChangeStatus(NncStatus.Disconnected);
                    connectionStartTime = DateTime.MinValue;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the transport are written to the console and not rethrown, so
                // callers only see a false result.
                System.Console.WriteLine("disconnect - ex : " + ex.ToString());
            }

            isAuthenticated = false;
            return retVal;
        }

        /// <summary>
        /// Retries without clearing state: the attempt count grows and the first attempt time is
        /// kept, unlike Reconnect.
        /// </summary>
        public bool DoRetry()
        {
            bool retVal = false;
            retVal = Connect();
            return retVal;
        }

        /// <summary>
        /// Run after the handshake reaches Connected. It fetches the data each device kind needs
        /// and returns true only if the required requests succeeded; role and alert fetches do not
        /// affect the result. The attempt flag and InitialDownloadsAttempted event follow every
        /// call, success or not.
        /// </summary>
        public bool DoInitialDownloads()
        {
            // Do initial downloads.
            bool retVal = false;

            if (isXrt)
            {
                try
                {
                    // The && short-circuits, so XRT info is not requested when the configuration
                    // fetch fails; alerts are fetched only after both succeed.
                    if (UpdateConfiguration() == true && UpdateXrtInfo() == true)
                    {
                        retVal = true;

                        // With isXrt set, UpdateAlertsAlarms skips the support check and always
                        // sends the request.
                        UpdateAlertsAlarms();
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    // Get MELDERIA info response
                    if (Args.Device == AppType.STANDALONE)
                    {
                        // Standalone devices need no configuration, so only device info and the
                        // user role are fetched, and alerts are left untouched.
                        if (UpdateMelderiaInfo() == true)
                        {
                            UpdateUserRole();
                            retVal = true;
                        }
                    }
                    else
                    {
                        // Order matters: UpdateAlertsAlarms checks IsAuthenticatedAndConfigured
                        // and IsSupportsAlertsAlarms, which need the configuration and device info
                        // stored just before.
                        if (UpdateConfiguration() == true && UpdateMelderiaInfo() == true)
                        {
                            retVal = true;
                            //// Get the User role in this MELDERIA.
                            UpdateUserRole();
                            //// Get the Initial Alerts/Alarms
                            UpdateAlertsAlarms();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Any exception in the downloads is swallowed above, so this flag and the event below
            // still follow a failed download.
            isDownloadsAttempted = true;
            if (retVal)
            {
                // Only success moves the status on; a failure leaves it at Connected.
                ChangeStatus(NncStatus.ConnectionEstablished);
            }

            //notify attempt complete
            if (InitialDownloadsAttempted != null)
                InitialDownloadsAttempted(this, EventArgs.Empty);

            return retVal;
        }

        /// <summary>
        /// Requests the configuration with a 5000 ms transaction timeout and, when the reply is a
        /// config return, parses its bytes into a new MelderiaConfig that replaces the cache.
        /// Returns false without sending when not authenticated, and leaves the old cache on a
        /// wrong or missing reply.
        /// </summary>
        public bool UpdateConfiguration()
        {
            bool retVal = false;
            if (IsAuthenticated)
            {
                CyritraTrans config_xtn = new CyritraTrans(connection);
                config_xtn.SetTimeout(5000);
                CyritraGetConfig getCfg = new CyritraGetConfig();
                MelderiaNetMsg resp = config_xtn.SendWait(getCfg);
                CyritraConfigReturn cr = resp as CyritraConfigReturn;
                if (cr != null)
                {
                    // The configuration is parsed before the swap, so readers never see a
                    // half-built object; the lock covers only the constructor call and assignment.
                    MemoryStream inp = new MemoryStream(cr.config);
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownConfiguration, ref lockTaken);
                        lastKnownConfiguration = new MelderiaConfig(inp);
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownConfiguration);
                    }
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sends a device info request with the transaction's default timeout and caches the reply
        /// itself; a missing or wrongly typed reply leaves the previous value and returns false.
        /// </summary>
        public bool UpdateMelderiaInfo()
        {
            bool retVal = false;
            if (IsAuthenticated)
            {

                CyritraTrans melderia_info_xtn = new CyritraTrans(connection);

                CyritraMelderiaInfoReq melderiaInfoReq = new CyritraMelderiaInfoReq();
                MelderiaNetMsg resp = melderia_info_xtn.SendWait(melderiaInfoReq);
                CyritraMelderiaInfoResp cr = resp as CyritraMelderiaInfoResp;

                if (cr != null)
                {
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownMelderiaInfo, ref lockTaken);
                        lastKnownMelderiaInfo = cr;
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownMelderiaInfo);
                    }

                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern as UpdateMelderiaInfo for XRT devices, caching the XRT info reply used by
        /// the XRT version checks.
        /// </summary>
        public bool UpdateXrtInfo()
        {
            bool retVal = false;
            if (IsAuthenticated)
            {

                CyritraTrans melderia_info_xtn = new CyritraTrans(connection);

                CyritraXrtInfoReq melderiaInfoReq = new CyritraXrtInfoReq();
                MelderiaNetMsg resp = melderia_info_xtn.SendWait(melderiaInfoReq);
                CyritraXrtInfoResp cr = resp as CyritraXrtInfoResp;

                if (cr != null)
                {
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownXrtInfo, ref lockTaken);
                        lastKnownXrtInfo = cr;
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownXrtInfo);
                    }
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Asks the device for the role of the logged-in user and caches it; any other reply leaves
        /// the previous role and returns false.
        /// </summary>
        public bool UpdateUserRole()
        {
            bool retVal = false;
            if (IsAuthenticated)
            {
                // Sign user role
                CyritraTrans role_xtn = new CyritraTrans(connection);
                CyritraSignedUserRoleReq role_request = new CyritraSignedUserRoleReq();
                // UserLoginArgs must be set here, since its Username is read without a null check.
                role_request.userName = UserLoginArgs.Username;
                MelderiaNetMsg resp = role_xtn.SendWait(role_request);
                if (resp != null)
                {
                    CyritraSignedUserRoleResp cr = resp as CyritraSignedUserRoleResp;
                    if (cr != null)
                    {
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(lockLastKnownUserRole, ref lockTaken);
                            lastKnownUserRole = cr.AccessUserRole;
                        }
                        finally
                        {
                            if (lockTaken) Monitor.Exit(lockLastKnownUserRole);
                        }

                        retVal = true;
                    }
                }

                
            }
            return retVal;
        }



        /// <summary>
        /// Blocking alert refresh: sends the request when the connection is XRT or a Melderia
        /// device that is authenticated, configured and supports alerts. A valid reply replaces
        /// both cached lists; a missing reply or unsupported device clears them.
        /// AlertsAlarmsUpdated fires in every case, even when the caches were only cleared.
        /// </summary>
        public bool UpdateAlertsAlarms()
        {
            bool retVal = false;

            // The XRT branch skips the authentication and support checks, so the request is sent
            // whenever this method runs on an XRT connection.
            if (isXrt || (IsAuthenticatedAndConfigured && IsSupportsAlertsAlarms))
            {
                CyritraTrans aaRequester = new CyritraTrans(connection);

                SytaDor.AlertsAlarms.CyritraAlertsAlarmsRequest aaReq = new SytaDor.AlertsAlarms.CyritraAlertsAlarmsRequest();
                SytaDor.AlertsAlarms.CyritraAlertsAlarmsResponse aaResp = aaRequester.SendWait(aaReq) as SytaDor.AlertsAlarms.CyritraAlertsAlarmsResponse;
                // The controller faults and repeater alarms from one response are swapped under
                // the same lock so readers get a matching pair.
                if (aaResp != null)
                {
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                        lastKnownControllerAlerts = aaResp.ControllerFaults;
                        lastKnownRepeaterAlarms = aaResp.RepeaterAlarms;

                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                    }
                    retVal = true;
                }
                else
                {
                    // A failed request clears the cache instead of keeping older alerts, so
                    // listeners never show stale alerts as current.
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                        lastKnownControllerAlerts = null;
                        lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                    }
                }
            }
            else
            {
                // Unsupported or unauthenticated devices get empty caches, so the event below
                // reports no alerts rather than old ones.
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                    lastKnownControllerAlerts = null;
                    lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();

                }
                finally
                {
                    if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                }
            }

            //notify updated controller alarms 
            if (AlertsAlarmsUpdated != null)
                AlertsAlarmsUpdated(this, EventArgs.Empty);

            // True only when a response was received and stored.
            return retVal;
        }

        /// <summary>
        /// Cancellable alert refresh that makes one attempt with a 3000 ms timeout and waits on an
        /// event set by the transaction state handler. Cancellation ends the wait with an exception
        /// that is caught, so it returns false with the caches unchanged and no event; without
        /// cancellation it updates or clears the caches like the blocking version and fires
        /// AlertsAlarmsUpdated.
        /// </summary>
        public bool UpdateAlertsAlarms(CancellationToken ct)
        {
            bool retVal = false;

            // Same eligibility rule as the blocking UpdateAlertsAlarms.
            if (isXrt || (IsAuthenticatedAndConfigured && IsSupportsAlertsAlarms))
            {
                try
                {
                    // Starts unset; the handler below sets it so the wait returns on either a
                    // reply or a timeout.
                    ManualResetEventSlim mres = new ManualResetEventSlim(false);
                    CyritraTrans aaRequester = new CyritraTrans(connection);
                    // A single attempt keeps the worst-case wait near the 3000 ms timeout, unless
                    // the token cancels first.
                    aaRequester.MaxAttempts = 1;
                    aaRequester.SetTimeout(3000);
                    SytaDor.AlertsAlarms.CyritraAlertsAlarmsRequest aaReq = new SytaDor.AlertsAlarms.CyritraAlertsAlarmsRequest();

                    // Both TIMEOUT and RECEIVED release the waiter; other transaction states are
                    // ignored, so the wait continues through them.
                    TransStateHandler hndlr = (sender, transState) =>
                    {
                        switch (transState)
                        {
                            case CyritraTransState.TIMEOUT:
                                mres.Set();
                                break;
                            case CyritraTransState.RECEIVED:
                                mres.Set();
                                break;
                        }
                    };
                    // Subscribed before Send so a quick reply cannot change state before the
                    // handler is attached.
                    aaRequester.TransStateChange += hndlr;

                    aaRequester.Send(new SytaDor.AlertsAlarms.CyritraAlertsAlarmsRequest());
                    // Throws OperationCanceledException if the token is cancelled before the event
                    // is set, which skips straight to the catch below.
                    mres.Wait(ct);


                    // Covers cancellation that arrives just after the event was set, so no cache
                    // update follows a cancel.
                    if (!ct.IsCancellationRequested)
                    {
                        // After a timeout Received is expected not to be an alerts response, which
                        // leads to the branch that clears the caches.
                        SytaDor.AlertsAlarms.CyritraAlertsAlarmsResponse aaResp = aaRequester.Received as SytaDor.AlertsAlarms.CyritraAlertsAlarmsResponse;
                        if (aaResp != null)
                        {
                            bool lockTaken = false;
                            try
                            {
                                Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                                lastKnownControllerAlerts = aaResp.ControllerFaults;
                                lastKnownRepeaterAlarms = aaResp.RepeaterAlarms;
                            }
                            finally
                            {
                                if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                            }
                            retVal = true;
                        }
                        else
                        {
                            bool lockTaken = false;
                            try
                            {
                                Monitor.Enter(lockLastKnownControllerAlerts, ref lockTaken);
                                lastKnownControllerAlerts = null;
                                lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
                            }
                            finally
                            {
                                if (lockTaken) Monitor.Exit(lockLastKnownControllerAlerts);
                            }
                        }

                    }
                    // Detaching and stopping the transaction keep a late reply from signalling an
                    // event that nobody waits on.
                    aaRequester.TransStateChange -= hndlr; //clean up just to be sure!
                    aaRequester.Stop();

                    //notify updated controller alarms 
                    if (AlertsAlarmsUpdated != null)
                        AlertsAlarmsUpdated(this, EventArgs.Empty);
                }
                catch (OperationCanceledException ex)
                {
                    //do nothing, this to prevent circuitous and wated call backs to the connection
                }

            }
            return retVal;
        }

        /// <summary>
        /// Builds the login request with the user credentials in the form the message builder
        /// expects: the plain request carries only the legacy encrypted password, the I18N one
        /// carries both the legacy and the newer encrypted password.
        /// </summary>
        private void SendTokenRequest()
        {
            MelderiaNetMsg tr = null;

            // The transport must exist here; this runs only from the challenge response handler,
            // after Connect has set it.
            if (Con.MsgBuilder.IsI18N == false)
            {
                tr = new CyritraTokenRequest()
                {
                    Username = UserLoginArgs.Username,
                    EncryptedPassword = UserLoginArgs.EncryptedPasswordLegacy
                };
            }
            else
            {
                tr = new CyritraTokenRequestI18N()
                {
                    Username = UserLoginArgs.Username,
                    EncryptedLegacyPassword = UserLoginArgs.EncryptedPasswordLegacy,
                    EncryptedPassword = UserLoginArgs.EncryptedPassword
                };
            }
            // The reply arrives in HandleCyritraTokenResponse.
            Con.Send(tr);
        }

        /// <summary>
        /// Reads a snapshot through the locked property so the null check and the version read use
        /// the same object.
        /// </summary>
        public bool IsSupport11Features
        {
            get
            {
                bool bool_retVal = false;

                CyritraMelderiaInfoResp temp = LastKnownMelderiaInfo;
                if (temp != null)
                {
                    if (temp.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Compares the cached device version with a fixed threshold; no cached info means false.
        /// </summary>
        public bool IsSupportRedundantController
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1103890743400L)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Same check as above with a higher fixed threshold; false until device info has been
        /// read.
        /// </summary>
        public bool IsSupportLargeFileXfer
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1103891005544L)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// False until device info is cached; otherwise true at or above the shared minimum version
        /// for this feature set.
        /// </summary>
        public bool IsSupport12Features
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERISON_SUPPORTING_12_FEATURES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Same version gate as above against the threshold for this feature set.
        /// </summary>
        public bool IsSupport13Features
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_13_FEATURES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }


        /// <summary>
        /// Fixed version threshold; false when no device info is cached.
        /// </summary>
        public bool IsSupportsMaxTrafficSlots
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1116691496960L)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Version gate on the cached device info against the shared threshold for this feature
        /// set.
        /// </summary>
        public bool IsSupports14Features
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_14_FEATURES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Version gate on the cached device info against the shared threshold for variable block
        /// sizes.
        /// </summary>
        public bool IsSupportsVariableBlockSizes
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_VARIABLE_BLOCK_SIZES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }


        /// <summary>
        /// Chooses the version source by the application-wide type from AppIdentifier rather than
        /// by this connection's isXrt flag: XRC checks the device info version, XRT checks the XRT
        /// info version, and any other type gives false.
        /// </summary>
        public bool IsSupportOneMultisiteMessage
        {
            get
            {
                bool bool_retVal = false;
                if (AppIdentifier.Instance.AppType == ComEnum.DeviceTypeEnum.XRC)
                {

                    if (lastKnownMelderiaInfo != null)
                    {
                        if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_MULTISITE_ONE_SEND)
                        {
                            bool_retVal = true;
                        }
                    }
                }
                else if (AppIdentifier.Instance.AppType == ComEnum.DeviceTypeEnum.XRT)
                {
                    // XRT threshold is a fixed value compared with the XRT version, not with the
                    // Melderia version.
                    if (lastKnownXrtInfo != null)
                    {
                        if (lastKnownXrtInfo.GetXrtVersionLong >= 1112698519752L)
                        {
                            bool_retVal = true;
                        }
                    }
                }

                return bool_retVal;
            }
        }


        /// <summary>
        /// Version gate on the cached device info; false until the info is read.
        /// </summary>
        public bool IsSupprotsNewSiteStatusMsg
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_NEW_SITESTATUS_MSG)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Uses a snapshot through the locked property, and the &amp;&amp; stops before the version
        /// read when nothing is cached.
        /// </summary>
        public bool IsSupportsNewDateTimeMsg
        {
            get
            {
                bool bool_retVal = false;

                CyritraMelderiaInfoResp temp = LastKnownMelderiaInfo;
                if (temp != null && temp.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_NEW_DATE_TIME_MSG)
                {
                    bool_retVal = true;
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// XRT-only check against a fixed XRT version threshold; false until XRT info is cached.
        /// </summary>
        public bool IsSupportsXrt15Features
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownXrtInfo != null)
                {
                    if (lastKnownXrtInfo.GetXrtVersionLong >= 73464968921481216L)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }


        /// <summary>
        /// Gated on the configuration version, not the device info version, so it stays false until
        /// UpdateConfiguration has run.
        /// </summary>
        public bool IsSupportsXrtRtpPropertiesChangeFile
        {
            get
            {
                bool bool_retVal = false;
                if (LastKnownConfiguration != null)
                {
                    // The threshold is cast to ulong to match the configuration's Version type.
                    if (LastKnownConfiguration.Version >= (ulong)CommonConfig.MINIMUM_VERSION_SUPPORTING_XRT_RTP_PROPERTIES_CHANGE_FILE)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Version gate on the cached device info against the shared threshold for this feature
        /// set.
        /// </summary>
        public bool IsSupports15Features
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_15_FEATURES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Same pattern as the other feature gates, against the threshold for this feature set.
        /// </summary>
        public bool IsSupports16Features
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_16_FEATURES)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Like the RTP properties check, this is gated on the configuration version and needs a
        /// downloaded configuration.
        /// </summary>
        public bool IsSupportsDiagnosticEnhancedLogging
        {
            get
            {
                bool bool_retVal = false;
                if (LastKnownConfiguration != null)
                {
                    if (LastKnownConfiguration.Version >= (ulong)CommonConfig.MINIMUM_VERSION_SUPPORTING_DIAGNOSTIC_ENHANCED_LOGGING)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Chooses the version source by the application-wide type like
        /// IsSupportOneMultisiteMessage, but compares with strict greater-than, so a device
        /// reporting exactly the threshold gets false.
        /// </summary>
        public bool IsSupports14B
        {
            get
            {
                bool bool_retVal = false;

                if (AppIdentifier.Instance.AppType == ComEnum.DeviceTypeEnum.XRC)
                {
                    if (lastKnownMelderiaInfo != null)
                    {
                        // Strictly greater: a version equal to the threshold does not qualify.
                        if (lastKnownMelderiaInfo.GetMelderiaVersionLong > 1117094150395L)
                        {
                            bool_retVal = true;
                        }
                    }
                }
                else if (AppIdentifier.Instance.AppType == ComEnum.DeviceTypeEnum.XRT)
                {
                    if (lastKnownXrtInfo != null)
                    {
                        // The XRT branch compares the XRT version with the same threshold value
                        // used for XRC.
                        if (lastKnownXrtInfo.GetXrtVersionLong > 1117094150395L)
                        {
                            bool_retVal = true;
                        }
                    }
                }
                return bool_retVal;
            }
        }

        /// <summary>
        /// Version gate on the cached device info; false until the info has been downloaded.
        /// </summary>
        public bool IsSupportsFastGPS
        {
            get
            {
                bool bool_retVal = false;
                if (lastKnownMelderiaInfo != null)
                {
                    if (lastKnownMelderiaInfo.GetMelderiaVersionLong >= CommonConfig.MINIMUM_VERSION_SUPPORTING_FAST_GPS)
                    {
                        bool_retVal = true;
                    }
                }
                return bool_retVal;
            }
        }


    }
}
