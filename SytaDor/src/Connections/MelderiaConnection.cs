/*
 * Implements a message connection: incoming bytes are decoded into messages by a shared
 * MelderiaNetMsgBuilder, and outgoing messages are queued and then encoded by a worker thread. A
 * serial-port implementation is included. A derived class passes received bytes to HandleRead,
 * creates sendMsgs, sets running and then starts SendMsgs on its own thread; Send enqueues a
 * message and wakes that thread. An optional System.Timers.Timer raises CyritraConnectionLoss when
 * no message or byte activity restarts it within the interval. The builder is locked for both
 * decoding and encoding, because reads arrive on the serial event thread while encoding runs on
 * the worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Timers;

namespace SytaDor.Connections
{
    /// <summary>
    /// Base class for a connection. It handles message framing, an inactivity timeout that raises
    /// CyritraConnectionLoss, and a queued send loop run by derived classes.
    /// </summary>
    public abstract class MelderiaConnection
    {
        /// <summary>
        /// Raised once per decoded message, on the thread that called HandleRead; HandleRead stops
        /// delivering a batch as soon as this has no subscriber.
        /// </summary>
        public event CyritraHandler CyritraReceived;
        /// <summary>
        /// Raised with the byte count of each chunk the worker writes for encodings larger than
        /// 10240 bytes; smaller messages do not raise it.
        /// </summary>
        public event CyritraTransferProgress CyritraSent;
        /// <summary>
        /// Raised by BytesReceived with the count passed in.
        /// </summary>
        public event CyritraTransferProgress CyritraRecd;
        /// <summary>
        /// Raised by Disconnected and each time the timeout timer elapses.
        /// </summary>
        public event CyritraConnectionStatus CyritraConnectionLoss;
        /// <summary>
        /// Subscriptions are stored on the builder held at that moment, so they belong to that
        /// MelderiaNetMsgBuilder instance.
        /// </summary>
        public event EventHandler<ProcessingMsgEventArgs> ProcessingMsg
        {
            add { msgBuilder.ProcessingMsg += value; }
            remove { msgBuilder.ProcessingMsg -= value; }
        }
        /// <summary>
        /// Started in each constructor and restarted each time HandleRead gets a non-null batch of
        /// messages, so it measures the time since the last decoded batch.
        /// </summary>
        protected Stopwatch lastMsgReceived = new Stopwatch();

        #region Properties

        public long LastMsgReceivedMs
        {
            get
            {
                return lastMsgReceived.ElapsedMilliseconds;
            }
        }

        public MelderiaNetMsgBuilder MsgBuilder
        {
            get
            {
                return msgBuilder;
            }
        }

        /// <summary>
        /// Gets whether the credentials of this connection are verified or not.
        /// </summary>
        public bool IsVerified { get; set; }

        /// <summary>
        /// Gets and sets the time that this connection was made.
        /// </summary>
        public DateTime TimeConnected { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MelderiaConnection()
        {
            // Starting the stopwatch here makes LastMsgReceivedMs count from construction until
            // the first message arrives.
            lastMsgReceived.Start();
            msgBuilder = new MelderiaNetMsgBuilder();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msgBuilder"></param>
        public MelderiaConnection(MelderiaNetMsgBuilder msgBuilder)
        {
            lastMsgReceived.Start();
            this.msgBuilder = msgBuilder;
        }

        #endregion Constructors

        #region Derived class expose to implement these methods

        /// <summary>
        /// To connect to the other end with the connection setting
        /// </summary>
        /// <param name="connectArgs">Connection setting</param>
        /// <returns>Whether the connection is successful</returns>
        public abstract bool Connect(MelderiaConnectionArgs connectArgs);

        /// <summary>
        /// To disconnect
        /// </summary>
        /// <returns>Whether the disconnection is successful</returns>
        public abstract bool Disconnect();

        /// <summary>
        /// To check is the connection is still connected.
        /// </summary>
        public abstract bool IsConnected { get; }

        /// <summary>
        /// Send the MelderiaNetMsg to the other end
        /// </summary>
        /// <param name="msg"></param>
        public abstract void Send(MelderiaNetMsg msg);

        /// <summary>
        /// Send the raw bytes to the other end.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        public abstract void Send(byte[] msg, int start, int len);
        
        /// <summary>
        /// To cancel the msg sending if this connection has a worker thread dealing with
        /// sending the msg indivially.
        /// </summary>
        /// <param name="msg"></param>
        public abstract void CancelMsg(MelderiaNetMsg msg);

        #endregion Derived class expose to implement these methods

        /// <summary>
        /// Inactivity timer. With its default AutoReset it would fire again and again, so t_Elapsed
        /// stops it after each expiry.
        /// </summary>
        private System.Timers.Timer t = new System.Timers.Timer();

        /// <summary>
        /// Called by Connect when a timeout is configured; the interval is in milliseconds.
        /// </summary>
        protected void SetupTimer(int timeoutIntervalMs)
        {
            t.Interval = timeoutIntervalMs;
            t.Elapsed += new ElapsedEventHandler(t_Elapsed);
            t.Start();
        }

        /// <summary>
        /// Stops the timeout timer and raises CyritraConnectionLoss. Disconnect does neither of
        /// these itself.
        /// </summary>
        public void Disconnected()
        {
            t.Stop();
            if (CyritraConnectionLoss != null)
            {
                CyritraConnectionLoss.Invoke(this);
            }
        }

        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            t.Stop();

            if (CyritraConnectionLoss != null)
            {
                CyritraConnectionLoss.Invoke(this);
            }
        }

        /// <summary>
        /// Stop followed by Start restarts the countdown from the full interval. It is called for
        /// every delivered message and every reported byte count.
        /// </summary>
        public void BumpTimeout()
        {
            t.Stop();
            t.Start();
        }

        /// <summary>
        /// Decodes under the builder lock, which SendMsgs also takes while encoding. A true result
        /// from Read means All() can be fetched, and each message goes to DoMsgReceived, which also
        /// restarts the timeout. If no CyritraReceived handler is attached, the loop breaks and the
        /// rest of that batch is not delivered.
        /// </summary>
        protected void HandleRead(byte[] buf, int startPos, int length)
        {
            lock (msgBuilder)
            {
                if (msgBuilder.Read(buf, startPos, length))
                {
                    IEnumerable<MelderiaNetMsg> msgs = msgBuilder.All();
                    if (msgs != null)
                    {
                        lastMsgReceived.Restart();
                        foreach (var m in msgs)
                        {
                            if (!CheckForMsgHandler())
                            {
                                break;
                            }
                            DoMsgReceived(this, m);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restarts the timeout, then raises CyritraReceived with the given sender.
        /// </summary>
        public void DoMsgReceived(Object sender, MelderiaNetMsg m)
        {
            BumpTimeout();
            if (CyritraReceived != null)
            {
                CyritraReceived(sender, m);
            }
        }

        public bool CheckForMsgHandler()
        {
            return !(this.CyritraReceived == null);
        }

        /// <summary>
        /// Reports received traffic; any byte count, including zero, restarts the timeout.
        /// </summary>
        public void BytesReceived(int rec)
        {
            BumpTimeout();
            if (CyritraRecd != null)
            {
                CyritraRecd(this, rec);
            }
        }

        public void BytesSent(int sent)
        {
            BumpTimeout();
            if (CyritraSent != null)
            {
                CyritraSent(this, sent);
            }
        }

        /// <summary>
        /// Worker loop that runs until running is cleared. It waits up to 1000 ms for the queue to
        /// become non-empty, so a cleared flag is noticed within about a second even when nothing
        /// is being sent; the PulseAll in Send wakes it sooner. Dequeuing happens under the queue
        /// lock, but encoding and writing happen outside it, so callers can keep enqueuing
        /// meanwhile.
        /// </summary>
        protected void SendMsgs()
        {
            int count;
            while (running)
            {
                MelderiaNetMsg msg = null;
                lock (sendMsgs)
                {
                    if (sendMsgs.Count == 0)
                    {
                        System.Threading.Monitor.Wait(sendMsgs, 1000);
                    }
                    if (sendMsgs.Count > 0)
                    {
                        msg = sendMsgs.Dequeue();
                    }
                }
                if (msg != null)
                {
                    try
                    {
                        count = 0;
                        if (msg.OpCode == 0x303)
                        {
                            count++;
                            if (count >= 3)
                            {
                                System.Console.WriteLine("DEBUG HERE!");
                            }
                        }

                        System.IO.MemoryStream m = null;
                        // The builder is shared with HandleRead on the receive thread, hence the
                        // same lock.
                        lock (msgBuilder)
                        {
                            m = new System.IO.MemoryStream(msgBuilder.Encode(msg));
                        }

                        // Encodings up to 10240 bytes go out in one write. Larger ones are split
                        // so that cancellation and progress can be checked between chunks; for
                        // example, 25,000 bytes are written as 10240, 10240 and 4520 bytes, each
                        // followed by CyritraSent.
                        if (m.Length <= 10 * 1024)
                        {
                            this.Send(m.ToArray(), 0, (int)m.Length);
                        }
                        else
                        {
                            byte[] buffer = new byte[10 * 1024];
                            int read = 0;

                            m.Position = 0;
                            while ((read = m.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                // Checked before each chunk, so chunks already written stay sent.
                                // The field is cleared when it matches, so later messages are not
                                // affected.
                                if (msgToCancel != null && msg == msgToCancel)
                                {//if after reading the queue next msg is same or the first item, cancel it by not continuing transfer.
                                    msgToCancel = null;
                                    break;
                                }
                                this.Send(buffer, 0, read);
                                BytesSent(read);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure is printed and the loop moves on to the next queued message;
                        // the failed message is not retried.
                        System.Console.WriteLine(exc.ToString());
                    }
                }
            }
        }

        public abstract string ConnectionName();

        /// <summary>
        /// MsgBuilder for encode or decode messages
        /// </summary>
        protected MelderiaNetMsgBuilder msgBuilder;

        /// <summary>
        /// Created by the derived Connect. The same object is the monitor that SendMsgs waits on
        /// and that Send pulses.
        /// </summary>
        protected Queue<MelderiaNetMsg> sendMsgs;
        /// <summary>
        /// Volatile because the worker and the read loop poll it while Disconnect clears it from
        /// another thread.
        /// </summary>
        protected volatile bool running;
        /// <summary>
        /// Set by CancelMsg, then read and cleared by the worker thread; it holds only one message
        /// at a time.
        /// </summary>
        protected MelderiaNetMsg msgToCancel;
    }

    /// <summary>
    /// Serial-port connection. Connect opens the port at 8 data bits, no parity and one stop bit,
    /// then starts the send worker; received bytes are decoded through HandleRead.
    /// </summary>
    public class MelderiaSerialConnection : MelderiaConnection
    {
        protected System.IO.Ports.SerialPort sp;

        private Thread sendWorkerThread;
        /// <summary>
        /// When true, incoming data is read as text lines into inTextBuf instead of being decoded
        /// as messages.
        /// </summary>
        protected bool initModem;

        public override string ConnectionName()
        {
            return sp.PortName;
        }
        /// <summary>
        /// Receive scratch buffer, reused by sp_DataReceived under lockSerialRead.
        /// </summary>
        private byte[] buf = new byte[4096];

        public StringBuilder inTextBuf = new StringBuilder(2048);
        /// <summary>
        /// Serializes DataReceived handlers, so buf and inTextBuf are used by only one reader at a
        /// time.
        /// </summary>
        public object lockSerialRead = new object();

        public MelderiaSerialConnection()
		{
		}
		
        public MelderiaSerialConnection(MelderiaNetMsgBuilder msgBuilder)
            : base(msgBuilder)
		{
		}
		
		/// <summary>
		/// A TimeoutIntervalMs of -1 leaves the inactivity timer off. The timer is set up before
		/// the argument type is checked, and any argument type other than
		/// MelderiaSerialConnectionArgs throws. The send queue is created before the IsOpen check;
		/// the worker thread starts only when the port reports open, and otherwise the method
		/// returns false.
		/// </summary>
		public override bool Connect(MelderiaConnectionArgs connectArgs)
		{
            bool isConnected = false;

            if (connectArgs.TimeoutIntervalMs != -1)
            {
                SetupTimer(connectArgs.TimeoutIntervalMs);
            }

            MelderiaSerialConnectionArgs sca = connectArgs as MelderiaSerialConnectionArgs;
            if (sca != null)
            {
                sp = new System.IO.Ports.SerialPort(sca.PortName);
                if (sp != null)
                {
                    sp.BaudRate = sca.BaudRate;
                    // A threshold of 1 raises DataReceived as soon as any byte is waiting.
                    sp.ReceivedBytesThreshold = 1;
                    sp.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(sp_DataReceived);
                    sp.DtrEnable = true;
                    sp.DataBits = 8;
                    sp.StopBits = System.IO.Ports.StopBits.One;
                    sp.Parity = System.IO.Ports.Parity.None;
                    sp.Open();

                    this.sendMsgs = new Queue<MelderiaNetMsg>();

                    if (sp.IsOpen)
                    {
                        isConnected = true;
                        running = true;
                        sendWorkerThread = new Thread(new ThreadStart(this.SendMsgs));
                        sendWorkerThread.Start();
                    }
                }
            }
            else
            {
                throw new Exception("Incorrect connection args.");
            }

            return isConnected;
		}
		
		/// <summary>
		/// Drains everything currently buffered while running is set, so one event can consume data
		/// that raised several events.
		/// </summary>
		private void sp_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
            System.IO.Ports.SerialPort p = sender as System.IO.Ports.SerialPort;
            lock (lockSerialRead)
            {
                while (running && sp.BytesToRead > 0)
                {
                    if (initModem)// This is only for Cisco7960
                    {
                        try
                        {
                            inTextBuf.Append(sp.ReadLine());//we just drop extra line feeds
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Reads at most the bytes already available. Backlogs larger than buf's
                        // 4096 bytes are read over several passes of the loop.
                        int numRead = this.sp.Read(buf, 0, Math.Min(buf.Length, this.sp.BytesToRead));
                        this.HandleRead(buf, 0, numRead);
                    }
                }
            }
		}
		
		/// <summary>
		/// Writes buf from offSet to its end. A write timeout is swallowed, so the caller gets no
		/// sign of it; any other exception propagates.
		/// </summary>
		public void WriteToPort(byte[] buf, int offSet)
		{
			try
			{
				this.sp.Write(buf, offSet, buf.Length - offSet);
			}
			catch(TimeoutException)
			{
			}
			catch(Exception)
			{
				throw;
			}
		}
		
		/// <summary>
		/// Encodes the text as ASCII, where characters outside that range become '?'. Every
		/// exception is swallowed, including those rethrown by the byte overload.
		/// </summary>
		public void WriteToPort(string text)
		{
			try
			{
				byte[] buf = Encoding.ASCII.GetBytes(text);
				this.WriteToPort(buf, 0);
			}
			catch(TimeoutException)
			{
			}
			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// The carriage return is sent as a second write after the text.
		/// </summary>
		public void WriteLineToPort(string text)//Carriage return
		{
			this.WriteToPort(text);
			this.WriteToPort("\r");
		}

		/// <summary>
		/// Clears running so the read loop and the send worker stop, the worker within about a
		/// second. It does not stop the timeout timer or raise CyritraConnectionLoss; Disconnected
		/// does that.
		/// </summary>
		public override bool Disconnect()
		{
			this.sp.DtrEnable = false;
			//This allow the modem controller to turn off and not throw a TimeOutEexception
            running = false;
			this.sp.Close();

            return true;
        }

        /// <summary>
        /// Only queues the message; the worker thread encodes and writes it. PulseAll wakes a
        /// worker waiting in SendMsgs. This needs Connect to have created sendMsgs first.
        /// </summary>
        public override void Send(MelderiaNetMsg msg)
        {
            lock (sendMsgs)
            {
                sendMsgs.Enqueue(msg);
                System.Threading.Monitor.PulseAll(sendMsgs);
            }
        }

        /// <summary>
        /// Has effect only while the worker is writing that message in chunks, that is, for
        /// encodings over 10240 bytes. A newer call replaces the previous target.
        /// </summary>
        public override void CancelMsg(MelderiaNetMsg msg)
        {
            this.msgToCancel = msg;
        }

        /// <summary>
        /// Writes straight to the port without queuing. SendMsgs uses it for each encoded message
        /// or chunk.
        /// </summary>
        public override void Send(byte[] msg, int start, int len)
        {
            this.sp.Write(msg, start, len);
        }

        /// <summary>
        /// Reports whether the port is open; this needs Connect to have created sp.
        /// </summary>
        public override bool IsConnected
        {
            get { return sp.IsOpen; }
        }
    }
}
