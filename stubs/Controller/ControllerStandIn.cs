// STAND-IN for the radio-network controller (a device) that the program manages. It is not the
// controller's software: a small console program that listens on 127.0.0.1 and answers the
// program's requests with the project's own SytaDor codec, from the in-memory ControllerState.
// Each request type is answered by a method Handle(Session, <request type>) of this partial
// class; the feature files (ControllerStandIn.*.cs) add theirs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using SytaDor;
using SytaDor.AlertsAlarms;
using SytaDor.auth;
using SytaDor.Encryption;
using Trident;

namespace ControllerStandIn
{
    public partial class ControllerStandIn
    {
        /// <summary>
        /// NakReasonCode for a user without the right to a request.
        /// </summary>
        public const int NAK_NO_PRIVILEGE = 12;
        public const int NAK_NOT_SUPPORTED = 1;

        private readonly Dictionary<Type, MethodInfo> handlers;
        private readonly List<Session> sessions = new List<Session>();
        private readonly Random random = new Random();
        private TcpListener listener;

        public ControllerStandIn(ControllerState state)
        {
            State = state;
            PingIntervalMs = 10000;
            handlers = GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(m => m.Name == "Handle" && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType == typeof(Session))
                .ToDictionary(m => m.GetParameters()[1].ParameterType);
        }

        public ControllerState State { get; private set; }

        public int Port { get; private set; }

        public int PingIntervalMs { get; set; }

        /// <summary>
        /// Listens on 127.0.0.1:port (0 picks a free port, see Port).
        /// </summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "stand-in accept" }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            foreach (Session s in Sessions)
            {
                s.Close();
            }
        }

        public List<Session> Sessions
        {
            get
            {
                lock (sessions)
                {
                    return sessions.ToList();
                }
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Session session = new Session(listener.AcceptTcpClient());
                    lock (sessions)
                    {
                        sessions.Add(session);
                    }
                    new Thread(() => Serve(session)) { IsBackground = true, Name = "stand-in session" }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop closed the listener.
            }
        }

        private void Serve(Session session)
        {
            using (Timer ping = new Timer(state => session.Send(new CyritraPing { NanoSent = (ulong)DateTime.Now.Ticks * 100 }), null, PingIntervalMs, PingIntervalMs))
            {
                foreach (MelderiaNetMsg request in session.Requests())
                {
                    try
                    {
                        MelderiaNetMsg reply = Dispatch(session, request);
                        if (reply != null)
                        {
                            reply.MessageId = (Tuuid)request.MessageId.Clone();
                            session.Send(reply);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("stand-in: {0} failed: {1}", request.GetType().Name, e);
                    }
                }
            }
            StopRtd(session);
            lock (sessions)
            {
                sessions.Remove(session);
            }
        }

        /// <summary>
        /// Before the login only the login messages are answered.
        /// </summary>
        private MelderiaNetMsg Dispatch(Session session, MelderiaNetMsg request)
        {
            MethodInfo handler;
            if (!handlers.TryGetValue(request.GetType(), out handler))
            {
                return request is CyritraPong ? null : new CyritraNak { NakReasonCode = NAK_NOT_SUPPORTED };
            }
            if (!session.IsAuthenticated && !IsLogin(request))
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            return (MelderiaNetMsg)handler.Invoke(this, new object[] { session, request });
        }

        private static bool IsLogin(MelderiaNetMsg request)
        {
            return request is CyritraChallengeConnect || request is CyritraChallengeAnswer || request is CyritraTokenRequest
                || request is CyritraTokenRequestI18N || request is CyritraAccessRequest;
        }

        private MelderiaNetMsg Handle(Session session, CyritraChallengeConnect request)
        {
            byte[] code = new byte[8];
            random.NextBytes(code);
            session.ChallengeCode = code;
            return new CyritraChallengeRequest { ChallengeCode = code };
        }

        private MelderiaNetMsg Handle(Session session, CyritraChallengeAnswer request)
        {
            session.IsChallengePassed = session.ChallengeCode != null
                && new Tea().Encrypt(session.ChallengeCode).SequenceEqual(request.EncryptedChallengeCode);
            return new CyritraChallengeResponse { ChallengeAccepted = session.IsChallengePassed };
        }

        private MelderiaNetMsg Handle(Session session, CyritraTokenRequest request)
        {
            return IssueToken(session, request.Username, request.EncryptedPassword == ByteShift.EncryptPasswordAscii(State.Password));
        }

        private MelderiaNetMsg Handle(Session session, CyritraTokenRequestI18N request)
        {
            return IssueToken(session, request.Username, request.EncryptedPassword == ByteShift.EncryptPasswordUtf8(State.Password));
        }

        private MelderiaNetMsg IssueToken(Session session, string user, bool isPasswordRight)
        {
            session.IsAuthenticated = session.IsChallengePassed && user == State.User && isPasswordRight;
            return new CyritraTokenResponse { TokenIssued = session.IsAuthenticated, Token = session.IsAuthenticated ? State.Token : "" };
        }

        private MelderiaNetMsg Handle(Session session, CyritraAccessRequest request)
        {
            session.IsAuthenticated = session.IsChallengePassed && request.Token == State.Token;
            return new CyritraAccessResponse { AuthorizedConnection = session.IsAuthenticated };
        }

        private MelderiaNetMsg Handle(Session session, CyritraMelderiaInfoReq request)
        {
            return new CyritraMelderiaInfoResp
            {
                GetMelderiaVersionLong = ControllerState.VERSION,
                GetMelderiaVersion = "01.06.00.768",
                Role = State.Role,
                State = State.State,
                HwPlatform = CyritraMelderiaInfoResp.HwPlatformType.DA_685,
                MelderiaReboots = State.Reboots
            };
        }

        private MelderiaNetMsg Handle(Session session, CyritraGetConfig request)
        {
            return new CyritraConfigReturn { config = State.ConfigBlob() };
        }

        private MelderiaNetMsg Handle(Session session, CyritraSignedUserRoleReq request)
        {
            return new CyritraSignedUserRoleResp { AccessUserRole = State.UserRole };
        }

        private MelderiaNetMsg Handle(Session session, CyritraAlertsAlarmsRequest request)
        {
            return new CyritraAlertsAlarmsResponse { ControllerFaults = State.ControllerFaults, RepeaterAlarms = State.RepeaterAlarms };
        }
    }
}
