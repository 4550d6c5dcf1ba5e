using System;
using System.Diagnostics;
using System.Threading;

namespace SytaDor.Connections
{
    /// <summary>
    /// A serial connection through a modem: the port is opened as for a serial connection, the
    /// modem dials the number of the arguments, and once it reports CONNECT the line carries
    /// messages.
    /// </summary>
    public class MelderiaModemConnection : MelderiaSerialConnection
    {
        /// <summary>
        /// How long the modem may take to answer a dial.
        /// </summary>
        public const int DIAL_TIMEOUT_MS = 60000;

        public MelderiaModemConnection()
        {
        }

        public MelderiaModemConnection(MelderiaNetMsgBuilder msgBuilder)
            : base(msgBuilder)
        {
        }

        public override bool Connect(MelderiaConnectionArgs connectArgs)
        {
            MelderiaModemConnectionArgs mca = connectArgs as MelderiaModemConnectionArgs;
            if (mca == null)
            {
                throw new Exception("Incorrect connection args.");
            }

            initModem = true;
            bool isConnected = base.Connect(connectArgs);
            if (isConnected)
            {
                isConnected = Dial(mca.DialNumber) == DialEventStatus.Connect;
                if (!isConnected)
                {
                    Disconnect();
                }
            }
            initModem = false;
            return isConnected;
        }

        /// <summary>
        /// Dials and waits for the modem's answer line.
        /// </summary>
        private DialEventStatus Dial(string number)
        {
            lock (lockSerialRead)
            {
                inTextBuf.Clear();
            }
            WriteLineToPort("ATDT" + number);

            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < DIAL_TIMEOUT_MS)
            {
                string answer;
                lock (lockSerialRead)
                {
                    answer = inTextBuf.ToString();
                }
                if (answer.Contains("CONNECT"))
                {
                    return DialEventStatus.Connect;
                }
                if (answer.Contains("BUSY"))
                {
                    return DialEventStatus.Busy;
                }
                if (answer.Contains("NO CARRIER"))
                {
                    return DialEventStatus.NoCarrier;
                }
                if (answer.Contains("ERROR"))
                {
                    return DialEventStatus.Error;
                }
                Thread.Sleep(100);
            }
            return DialEventStatus.NoModem;
        }
    }
}
