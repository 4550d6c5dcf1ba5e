using System.Collections.Generic;
using System.Net;

namespace SytaDor.Connections
{
    /// <summary>
    /// What a connection needs to reach a controller. A TimeoutIntervalMs of -1 turns the
    /// keep-alive timer off.
    /// </summary>
    public abstract class MelderiaConnectionArgs
    {
        public int TimeoutIntervalMs = -1;
    }

    /// <summary>
    /// One controller, with the user and token the program logs in with.
    /// </summary>
    public abstract class MelderiaSingleConnectionArgs : MelderiaConnectionArgs
    {
        /// <summary>
        /// The kind of controller (MelderiaConnectionDevices); AppType.STANDALONE expects a
        /// token naming XRI.
        /// </summary>
        public int Device;
        public string ConnectionName = "";
        public string SecurityToken = "";
        public string UserName = "";
    }

    public class MelderiaSocketConnectionArgs : MelderiaSingleConnectionArgs
    {
        public string Host = "";
        public IPAddress IpAddress;
        public int Port;
    }

    /// <summary>
    /// Socket arguments from a group file, with the state the connection had when the file was
    /// written.
    /// </summary>
    public class MelderiaSocketConnArgsWithInitialStatus : MelderiaSocketConnectionArgs
    {
        public MelderiaNetConnection.NncStatus InitialStatus;
    }

    public class MelderiaSerialConnectionArgs : MelderiaSingleConnectionArgs
    {
        public string PortName = "";
        public int BaudRate;
        public bool EnableModem;
    }

    public class MelderiaModemConnectionArgs : MelderiaSerialConnectionArgs
    {
        public string DialNumber = "";
    }

    /// <summary>
    /// Several controllers at once, each with arguments of its own.
    /// </summary>
    public class MelderiaGroupConnectionArgs : MelderiaConnectionArgs
    {
        public LinkedList<MelderiaSingleConnectionArgs> ArgumentsList = new LinkedList<MelderiaSingleConnectionArgs>();
    }

    /// <summary>
    /// The kinds of controller a connection's Device names.
    /// </summary>
    public enum MelderiaConnectionDevices
    {
        XRC = 0,
        XRC_MOBILE = AppType.STANDALONE
    }

    public static class AppType
    {
        /// <summary>
        /// A stand-alone XRC mobile controller (XRI); its tokens contain "XRI".
        /// </summary>
        public const int STANDALONE = 1;
    }

    /// <summary>
    /// The opcodes MelderiaNetConnection handles itself.
    /// </summary>
    public static class CyritraOpCodes
    {
        public const int Ping = CyritraPing.OP_CODE;
        public const int ChallengeRequest = auth.CyritraChallengeRequest.OP_CODE;
        public const int ChallengeResponse = auth.CyritraChallengeResponse.OP_CODE;
        public const int TokenResponse = auth.CyritraTokenResponse.OP_CODE;
        public const int AccessResponse = auth.CyritraAccessResponse.OP_CODE;
    }

    /// <summary>
    /// Which replies end a transaction: ANY reply to the request, or only a generic REPLY (an
    /// ack or a nak).
    /// </summary>
    public enum TalkSubsys
    {
        ANY,
        REPLY
    }
}
