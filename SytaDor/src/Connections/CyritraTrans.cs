/*
 * Tracks one request and its reply over a MelderiaConnection, sending the request again on a
 * one-shot timer until a matching reply comes or MaxAttempts sends have timed out. Send resets the
 * state and subscribes to the connection's CyritraReceived, then Attempt starts the timer and
 * sends. OnTimeout either calls Attempt again or stops and raises TIMEOUT, while OnReceived stops
 * and raises RECEIVED. lockState guards request, timer, attempts and Received, which the caller,
 * timer callbacks and the receive event all touch. Stop nulls request, so a late timer or receive
 * callback returns without effect.
 */
using System.Threading;

namespace SytaDor.Connections
{
    /// <summary>
    /// One request and its reply: the reply is the message that comes back with the request's
    /// MessageId. A request with no reply in time is sent again, up to MaxAttempts times.
    /// </summary>
    public class CyritraTrans
    {
        /// <summary>
        /// Each attempt waits this long, so the defaults give three sends over about 15 seconds
        /// before TIMEOUT.
        /// </summary>
        public const int DEFAULT_TIMEOUT_MS = 5000;

        private readonly MelderiaConnection connection;
        private readonly object lockState = new object();
        private MelderiaNetMsg request;
        private Timer timer;
        private int timeoutMs = DEFAULT_TIMEOUT_MS;
        private int attempts;

        public CyritraTrans(MelderiaConnection connection)
        {
            this.connection = connection;
            // By default a transaction is sent three times, and any message carrying the request's
            // MessageId ends it.
            MaxAttempts = 3;
            SatisfyTimerOnMsgType = TalkSubsys.ANY;
        }

        public event TransStateHandler TransStateChange;

        public int MaxAttempts { get; set; }

        public TalkSubsys SatisfyTimerOnMsgType { get; set; }

        public CyritraTransState State { get; private set; }

        /// <summary>
        /// The reply, once the state is RECEIVED.
        /// </summary>
        public MelderiaNetMsg Received { get; private set; }

        /// <summary>
        /// Takes effect at the next Attempt, which reads timeoutMs when it creates the timer; a
        /// timer already running keeps its due time.
        /// </summary>
        public void SetTimeout(int timeoutMs)
        {
            this.timeoutMs = timeoutMs;
        }

        /// <summary>
        /// Sends and returns at once; TransStateChange tells of the reply (RECEIVED) or of the
        /// last attempt running out (TIMEOUT).
        /// </summary>
        public void Send(MelderiaNetMsg msg)
        {
            lock (lockState)
            {
                request = msg;
                Received = null;
                attempts = 0;
                // Removing before adding leaves exactly one subscription of this handler, even
                // when Send is called again on the same transaction.
                connection.CyritraReceived -= OnReceived;
                connection.CyritraReceived += OnReceived;
            }
            Attempt();
        }

        /// <summary>
        /// Sends and waits for the reply; null when none came.
        /// </summary>
        public MelderiaNetMsg SendWait(MelderiaNetMsg msg)
        {
            // The event stays set once signalled, so a state change raised before Wait is reached
            // is not lost.
            using (ManualResetEventSlim done = new ManualResetEventSlim(false))
            {
                TransStateHandler handler = (sender, state) =>
                {
                    if (state == CyritraTransState.RECEIVED || state == CyritraTransState.TIMEOUT)
                    {
                        done.Set();
                    }
                };
                TransStateChange += handler;
                Send(msg);
                done.Wait();
                TransStateChange -= handler;
                // Send cleared Received, so after a TIMEOUT this is null.
                return Received;
            }
        }

        /// <summary>
        /// Gives up waiting; no state change follows.
        /// </summary>
        public void Stop()
        {
            lock (lockState)
            {
                connection.CyritraReceived -= OnReceived;
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                request = null;
            }
        }

        private void Attempt()
        {
            lock (lockState)
            {
                if (request == null)
                {
                    return;
                }
                // Worked example with MaxAttempts 3: sends number 1, 2 and 3 each set attempts,
                // and the third timeout finds 3 < 3 false and ends in TIMEOUT.
                attempts++;
                if (timer != null)
                {
                    timer.Dispose();
                }
                // Due time timeoutMs with period Infinite makes the timer fire once; each attempt
                // disposes the previous timer and replaces it.
                timer = new Timer(OnTimeout, null, timeoutMs, Timeout.Infinite);
            }
            // WAITING is raised on every attempt, resends included, before the request goes out.
            ChangeState(CyritraTransState.WAITING);
            connection.Send(request);
        }

        private void OnTimeout(object unused)
        {
            bool again;
            lock (lockState)
            {
                if (request == null)
                {
                    return;
                }
                again = attempts < MaxAttempts;
            }
            if (again)
            {
                Attempt();
            }
            else
            {
                Stop();
                ChangeState(CyritraTransState.TIMEOUT);
            }
        }

        private void OnReceived(object sender, MelderiaNetMsg msg)
        {
            lock (lockState)
            {
                // A message is ignored once stopped, when its MessageId differs, or under REPLY
                // when it is neither a CyritraAck nor a CyritraNak.
                if (request == null || !msg.MessageId.Equals(request.MessageId)
                    || (SatisfyTimerOnMsgType == TalkSubsys.REPLY && !(msg is CyritraAck) && !(msg is CyritraNak)))
                {
                    return;
                }
                Received = msg;
            }
            // Stop unsubscribes and disposes the timer, and its nulled request makes a timeout
            // already under way return early.
            Stop();
            ChangeState(CyritraTransState.RECEIVED);
        }

        private void ChangeState(CyritraTransState state)
        {
            State = state;
            // Copying the delegate keeps a handler removed in between from turning the null check
            // into a null call.
            TransStateHandler handler = TransStateChange;
            if (handler != null)
            {
                handler(this, state);
            }
        }
    }
}
