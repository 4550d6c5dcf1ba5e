// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using SytaDor;

namespace ControllerStandIn
{
    /// <summary>
    /// One program connected to the stand-in.
    /// </summary>
    public partial class Session
    {
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly MelderiaNetMsgBuilder builder = new MelderiaNetMsgBuilder();
        private readonly object lockSend = new object();

        public Session(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public byte[] ChallengeCode { get; set; }
        public bool IsChallengePassed { get; set; }
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// The file type of the upload the program announced last.
        /// </summary>
        public int UploadFileType { get; set; }

        /// <summary>
        /// The real-time display feed, while the program watches it.
        /// </summary>
        public System.Threading.Timer RtdFeed { get; set; }

        /// <summary>
        /// The messages the program sends, until it closes the connection.
        /// </summary>
        public IEnumerable<MelderiaNetMsg> Requests()
        {
            byte[] buf = new byte[64 * 1024];
            while (true)
            {
                int read;
                try
                {
                    read = stream.Read(buf, 0, buf.Length);
                }
                catch (IOException)
                {
                    read = 0;
                }
                if (read <= 0)
                {
                    yield break;
                }
                if (builder.Read(buf, 0, read))
                {
                    foreach (MelderiaNetMsg msg in builder.All())
                    {
                        yield return msg;
                    }
                }
            }
        }

        public void Send(MelderiaNetMsg msg)
        {
            lock (lockSend)
            {
                try
                {
                    byte[] bytes = builder.Encode(msg);
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException)
                {
                }
                catch (System.ObjectDisposedException)
                {
                }
            }
        }

        public void Close()
        {
            client.Close();
        }
    }
}
