/*
 * Start subscribes to the connection's message and loss events, starts the timer and then moves to
 * Transfering. Every message passes through the base OnCyritraReceived, which refreshes
 * lastActivity. Setting TransferState to Done calls Stop before raising TransferStateChanged, so
 * handlers run with the connection already unsubscribed and the timer disposed. Dispose only
 * stops; buffer is left to the subclass.
 */
using System;
using System.IO;
using System.Threading;
using SytaDor.Connections;

namespace SytaDor.FileXfer
{
    /// <summary>
    /// A file the controller sends. Start listens on the connection and checks twice a second
    /// (OnTimer) that the transfer is still moving; a silence of FileTransferTimeoutMs ends it with
    /// ErrorTimeout, a lost connection with ErrorDisconnect. The subclass handles the messages.
    /// </summary>
    public abstract class MelderiaServerFileTransfer : IDisposable
    {
        private const int TIMER_INTERVAL_MS = 500;

        protected MelderiaConnection connection;
        protected Stream buffer;
        protected Tuuid FileTransferId;

        private Timer timer;
        private DateTime lastActivity;
        private FileTransferState transferState = FileTransferState.Idle;

        protected MelderiaServerFileTransfer(MelderiaConnection connection)
            : this(connection, null)
        {
        }

        protected MelderiaServerFileTransfer(MelderiaConnection connection, Stream buffer)
        {
            this.connection = connection;
            this.buffer = buffer;
        }

        public event OnFileTransferStateHandler TransferStateChanged;

        /// <summary>
        /// This defaults to 0, and with 0 the first tick, 500 ms after Start, ends the transfer
        /// with ErrorTimeout. Set it before calling Start.
        /// </summary>
        public int FileTransferTimeoutMs { get; set; }

        public FileTransferResult TransferResult { get; protected set; }

        /// <summary>
        /// Done ends the transfer: the connection is no longer listened to.
        /// </summary>
        public FileTransferState TransferState
        {
            get { return transferState; }
            protected set
            {
                // TransferResult has to be set before this setter runs, as OnTimer and
                // OnConnectionLoss do, because the event arguments copy it here.
                transferState = value;
                if (value == FileTransferState.Done)
                {
                    Stop();
                }
                if (TransferStateChanged != null)
                {
                    TransferStateChanged(this, new OnFileTransferStateArgs(value, TransferResult));
                }
            }
        }

        public virtual void Start()
        {
            lastActivity = DateTime.Now;
            // The result is reset so that a restarted transfer does not report the previous
            // outcome.
            TransferResult = FileTransferResult.Unset;
            connection.CyritraReceived += OnCyritraReceived;
            connection.CyritraConnectionLoss += OnConnectionLoss;
            // The callback runs on a thread-pool thread, so OnTimer can run at the same time as a
            // message handler.
            timer = new Timer(state => OnTimer(), null, TIMER_INTERVAL_MS, TIMER_INTERVAL_MS);
            TransferState = FileTransferState.Transfering;
        }

        public void Stop()
        {
            connection.CyritraReceived -= OnCyritraReceived;
            connection.CyritraConnectionLoss -= OnConnectionLoss;
            // The null check lets Stop run more than once, for example from Done and later again
            // from Dispose.
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        public virtual void Dispose()
        {
            Stop();
        }

        protected virtual void OnCyritraReceived(object sender, MelderiaNetMsg msg)
        {
            // Overrides must call this, or the silence timer ends the transfer while blocks are
            // still arriving.
            lastActivity = DateTime.Now;
        }

        public virtual void OnTimer()
        {
            // Example: with a timeout of 5000 and the last message 5200 ms ago, the tick ends the
            // transfer. Once the state is Done, later ticks do nothing.
            if (TransferState == FileTransferState.Transfering && (DateTime.Now - lastActivity).TotalMilliseconds >= FileTransferTimeoutMs)
            {
                TransferResult = FileTransferResult.ErrorTimeout;
                TransferState = FileTransferState.Done;
            }
        }

        private void OnConnectionLoss(object sender)
        {
            // A lost connection ends the transfer whatever state it is in.
            TransferResult = FileTransferResult.ErrorDisconnect;
            TransferState = FileTransferState.Done;
        }
    }

    public class OnFileTransferStateArgs : EventArgs
    {
        public OnFileTransferStateArgs(FileTransferState state, FileTransferResult result)
        {
            State = state;
            Result = result;
        }

        public FileTransferState State { get; private set; }
        public FileTransferResult Result { get; private set; }
    }
}
