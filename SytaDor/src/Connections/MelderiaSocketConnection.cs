using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace SytaDor.Connections
{
    /// <summary>
    /// TCP implementation. A reader thread hands the bytes to the message builder; the sender
    /// worker of the base class writes the queued messages. The socket closing, or failing, is
    /// reported as a connection loss.
    /// </summary>
    public class MelderiaSocketConnection : MelderiaConnection
    {
        private TcpClient client;
        private Stream stream;
        private string name = "";

        public MelderiaSocketConnection()
        {
        }

        public MelderiaSocketConnection(MelderiaNetMsgBuilder msgBuilder)
            : base(msgBuilder)
        {
        }

        public override string ConnectionName()
        {
            return name;
        }

        /// <summary>
        /// Connects to the IpAddress of the arguments, or to their Host when there is none.
        /// </summary>
        public override bool Connect(MelderiaConnectionArgs connectArgs)
        {
            MelderiaSocketConnectionArgs sca = connectArgs as MelderiaSocketConnectionArgs;
            if (sca == null)
            {
                throw new Exception("Incorrect connection args.");
            }

            if (connectArgs.TimeoutIntervalMs != -1)
            {
                SetupTimer(connectArgs.TimeoutIntervalMs);
            }

            client = new TcpClient();
            if (sca.IpAddress != null)
            {
                client.Connect(sca.IpAddress, sca.Port);
                name = sca.IpAddress + ":" + sca.Port;
            }
            else
            {
                client.Connect(sca.Host, sca.Port);
                name = sca.Host + ":" + sca.Port;
            }
            client.NoDelay = true;
            stream = client.GetStream();
            TimeConnected = DateTime.Now;

            sendMsgs = new Queue<MelderiaNetMsg>();
            running = true;
            new Thread(SendMsgs) { IsBackground = true, Name = "send " + name }.Start();
            new Thread(ReadLoop) { IsBackground = true, Name = "read " + name }.Start(stream);
            return true;
        }

        private void ReadLoop(object state)
        {
            Stream input = (Stream)state;
            byte[] buf = new byte[64 * 1024];
            try
            {
                int read;
                while ((read = input.Read(buf, 0, buf.Length)) > 0)
                {
                    BytesReceived(read);
                    HandleRead(buf, 0, read);
                }
            }
            catch (Exception)
            {
            }
            // The end of the current socket is reported, also when this side closed it: the
            // program's windows disconnect a site by closing its connection. The end of a socket
            // replaced by a new Connect is not.
            if (input == stream)
            {
                running = false;
                Disconnected();
            }
        }

        public override bool Disconnect()
        {
            running = false;
            if (client != null)
            {
                client.Close();
            }
            return true;
        }

        public override void Send(MelderiaNetMsg msg)
        {
            lock (sendMsgs)
            {
                sendMsgs.Enqueue(msg);
                Monitor.PulseAll(sendMsgs);
            }
        }

        public override void Send(byte[] msg, int start, int len)
        {
            stream.Write(msg, start, len);
        }

        public override void CancelMsg(MelderiaNetMsg msg)
        {
            msgToCancel = msg;
        }

        public override bool IsConnected
        {
            get { return client != null && client.Connected && running; }
        }
    }
}
