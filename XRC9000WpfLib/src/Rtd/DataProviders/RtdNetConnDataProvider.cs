/*
 * Passes real-time data messages from a MelderiaNetConnection on to subscribers. Start hands the
 * work to a background thread whose StartWorker, under lockStartStop, hooks the connection's
 * receive and loss events, reads the controller configuration to fill CCRepeaterPeerId, then sends
 * a watch request and waits for an acknowledgement. A failed step unhooks the events, clears
 * isRunning and raises DataProviderFailed. While running, each incoming MelderiaRtdMsg goes out
 * through RtdMsgAvail and a connection loss through DataProviderFailed. Stop takes the same lock,
 * sends an unwatch request and unhooks the events. Both events keep their handler lists with
 * lock-free compare-and-swap loops.
 */
using System;
using System.Collections.Generic;
using SytaDor.Connections;
using SytaDor;
using System.IO;
using System.Threading;
using SytaDor.rtd;

namespace XRC9000WpfLib.Rtd.DataProviders
{
    public class RtdNetConnDataProvider :
        IRtdDataProvider
    {
        ///////////////////////////////////////////////////////////////////////
        #region CONSTANTS
        ///////////////////////////////////////////////////////////////////////
        public const int DEFAULT_CC_REPEATER_SLOT = 1;

        ///////////////////////////////////////////////////////////////////////
        #endregion

        ///////////////////////////////////////////////////////////////////////
        // EVENTS
        ///////////////////////////////////////////////////////////////////////
        #region events
        private RtdMsgAvailHandler theRtdMsgAvailHandler;
        /// <summary>
        /// Backed by theRtdMsgAvailHandler, which Con_CyritraReceived invokes on whatever thread
        /// raised CyritraReceived.
        /// </summary>
        public event RtdMsgAvailHandler RtdMsgAvail
        {
            add
            {
                RtdMsgAvailHandler oldHndlr;
                RtdMsgAvailHandler curHndlr = theRtdMsgAvailHandler;
                do
                {
                    // Builds the combined list from a snapshot and stores it only if the field
                    // still holds that snapshot. If another thread changed the field in between,
                    // CompareExchange returns the newer value and the loop retries with it, so
                    // concurrent subscriptions are not lost.
                    oldHndlr = curHndlr;
                    var newHndlr = (RtdMsgAvailHandler)Delegate.Combine(oldHndlr, value);
                    curHndlr = System.Threading.Interlocked.CompareExchange(ref theRtdMsgAvailHandler, newHndlr, oldHndlr);
                }
                while ((object)curHndlr != (object)oldHndlr);
            }
            remove
            {
                RtdMsgAvailHandler oldHndlr;
                RtdMsgAvailHandler curHndlr = theRtdMsgAvailHandler;
                do
                {
                    oldHndlr = curHndlr;
                    // Delegate.Remove drops the last matching occurrence. Removing a handler that
                    // was never added leaves the list as it is, and the loop ends after one pass
                    // unless another thread raced it.
                    var newHndlr = (RtdMsgAvailHandler)Delegate.Remove(oldHndlr, value);
                    curHndlr = System.Threading.Interlocked.CompareExchange(ref theRtdMsgAvailHandler, newHndlr, oldHndlr);
                }
                while ((object)curHndlr != (object)oldHndlr);
            }
        }

        /// <summary>
        /// Backing list for DataProviderFailed. It is invoked directly by StartWorker's failure
        /// path and by Con_CyritraConnectionLoss.
        /// </summary>
        private RtdDataProviderFailedEventHandler theDataSourceFailedEventHandler;
        public event RtdDataProviderFailedEventHandler DataProviderFailed
        {
            add
            {
                RtdDataProviderFailedEventHandler oldHndlr;
                RtdDataProviderFailedEventHandler curHndlr = theDataSourceFailedEventHandler;
                do
                {
                    oldHndlr = curHndlr;
                    var newHndlr = (RtdDataProviderFailedEventHandler)Delegate.Combine(oldHndlr, value);
                    curHndlr = System.Threading.Interlocked.CompareExchange(ref theDataSourceFailedEventHandler, newHndlr, oldHndlr);
                }
                while ((object)curHndlr != (object)oldHndlr);
            }
            remove
            {
                RtdDataProviderFailedEventHandler oldHndlr;
                RtdDataProviderFailedEventHandler curHndlr = theDataSourceFailedEventHandler;
                do
                {
                    oldHndlr = curHndlr;
                    var newHndlr = (RtdDataProviderFailedEventHandler)Delegate.Remove(oldHndlr, value);
                    curHndlr = System.Threading.Interlocked.CompareExchange(ref theDataSourceFailedEventHandler, newHndlr, oldHndlr);
                }
                while ((object)curHndlr != (object)oldHndlr);
            }
        }
        #endregion
         
        ///////////////////////////////////////////////////////////////////////
        // MEMBERS
        ///////////////////////////////////////////////////////////////////////
        #region members
        private MelderiaNetConnection netConn;
        /// <summary>
        /// Volatile so that IsRunning, which reads it without the lock, sees the latest value
        /// written by the worker thread or by Stop.
        /// </summary>
        private volatile bool isRunning; 
       
        /// <summary>
        /// Serializes StartWorker and Stop, so a stop cannot interleave with a start that is still
        /// waiting on the controller.
        /// </summary>
        private object lockStartStop = new object();
        #endregion

        ///////////////////////////////////////////////////////////////////////
        // PROPERTIES
        ///////////////////////////////////////////////////////////////////////
        #region properties
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
        } 

        public int CCRepeaterPeerId
        {
            get
            {
                return ccRepeaterPeerId;
            }
            set
            {
                // A value set here is overwritten by the next start on a provider that has a
                // connection. StartWorker passes the backing field as the out argument of
                // TryGetCCRepeaterPeerId, which writes 1, the configured id or -1.
                ccRepeaterPeerId = value;
            }
        }
        private int ccRepeaterPeerId;

        public int CCRepeaterSlot
        {
            get
            {
                // Always 1, whatever the controller configuration contains.
                return DEFAULT_CC_REPEATER_SLOT;
            }
        }
        #endregion

        ///////////////////////////////////////////////////////////////////////
        #region ctor
        ///////////////////////////////////////////////////////////////////////
        public RtdNetConnDataProvider(MelderiaNetConnection netConn)
        {
            // A null connection is accepted; StartWorker then fails at once and reports
            // DataProviderFailed.
            this.netConn = netConn;
        }
        #endregion CTOR

        ///////////////////////////////////////////////////////////////////////
        #region METHODS
        ///////////////////////////////////////////////////////////////////////

        public void Start()
        {
             // Returns before anything is sent, so callers learn the outcome later through
             // IsRunning or DataProviderFailed. Calling Start again while a start is pending or
             // running does nothing, because the worker checks isRunning under the lock.
             Thread workThread = new Thread(StartWorker);
             // Background thread, so a start still waiting on the controller does not keep the
             // process alive.
             workThread.IsBackground = true;
             workThread.Start();
        }

        private void StartWorker()
        {
            lock (lockStartStop)
            {
                if (isRunning == false)
                {
                    //Set first to prevent a situation where a command terminates immediately.
                    isRunning = true;

                    bool successfulStart = false;
                    if (netConn != null)
                    {
                        // Handlers are attached before the requests so no message after the watch
                        // ack is missed; on failure they are detached again.
                        netConn.Con.CyritraReceived += new CyritraHandler(Con_CyritraReceived);
                        netConn.Con.CyritraConnectionLoss += new CyritraConnectionStatus(Con_CyritraConnectionLoss);

                        //Get the CC's PeerId. This is sometimes needed.
                        if (TryGetCCRepeaterPeerId(out ccRepeaterPeerId))
                        {
                            //If the CC's PeerID is available, send it the request.
                            if (SendWatchRtdToController() == true)
                            {
                                successfulStart = true;
                            }
                        }                        
                    }

                    // The failure is reported as CONNECTION_LOSS in every case: a null connection,
                    // a failed configuration read or a watch that was not acknowledged. The event
                    // runs on the worker thread while lockStartStop is held, so WPF subscribers
                    // must dispatch to the UI thread.
                    if (!successfulStart)
                    {
                        isRunning = false;
                        if (netConn != null)
                        {
                            // A new delegate for the same method on the same instance compares
                            // equal to the one added earlier, so this removes that subscription.
                            netConn.Con.CyritraReceived -= new CyritraHandler(Con_CyritraReceived);
                            netConn.Con.CyritraConnectionLoss -= new CyritraConnectionStatus(Con_CyritraConnectionLoss);
                        }
                        if (theDataSourceFailedEventHandler != null)
                        {
                            theDataSourceFailedEventHandler(this, new RtdDataProviderFailedEventArgs(RtdDataProviderFailedEventArgs.FailureTypeEnum.CONNECTION_LOSS));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only reports the loss and leaves isRunning and the subscriptions unchanged. A later
        /// Start does nothing until Stop has cleared isRunning.
        /// </summary>
        void Con_CyritraConnectionLoss(object sender)
        {
            if (theDataSourceFailedEventHandler != null)
            {
                theDataSourceFailedEventHandler(this, new RtdDataProviderFailedEventArgs(RtdDataProviderFailedEventArgs.FailureTypeEnum.CONNECTION_LOSS));
            }
        }

        public void Stop()
        {
            lock (lockStartStop)
            {
            // Sends the unwatch even when the provider is not running, and does not wait for a
            // reply.
            SendUnwatchRtdToController();

            netConn.Con.CyritraReceived -= new CyritraHandler(Con_CyritraReceived);
            netConn.Con.CyritraConnectionLoss -= new CyritraConnectionStatus(Con_CyritraConnectionLoss);
            isRunning = false;
            }
        }

        private bool SendWatchRtdToController()
        {
            bool isSuccess = false;
            // Only a reply of type CyritraAck counts as success; a timeout or any other reply leaves
            // the start failed.
            if ((netConn != null) && (netConn.Status != MelderiaNetConnection.NncStatus.Disconnected))
            {
                CyritraWatchRtd msg = new CyritraWatchRtd();

                CyritraTrans trans = new CyritraTrans(this.netConn.Con);
                trans.SatisfyTimerOnMsgType = TalkSubsys.REPLY;
                // Blocks the worker thread until the transaction completes; the reply, if any, is
                // then read from trans.Received.
                trans.SendWait(msg);
                if (trans.Received is CyritraAck)
                {
                    isSuccess = true;
                }
            }
            return isSuccess;

        }
        private void SendUnwatchRtdToController()
        {
            if (netConn != null)
            {
                CyritraUnwatchRtd msg = new CyritraUnwatchRtd();
                CyritraTrans trans = new CyritraTrans(this.netConn.Con);
                trans.Send(msg);
            }
        }

        private bool TryGetCCRepeaterPeerId(out int ccRepeaterPeerId)
        {
            bool success = false;
            // Outcomes: 1 with false when the reply is null or not a CyritraConfigReturn; the
            // parsed CC_ID with true on success; -1 with false when anything throws.
            ccRepeaterPeerId = 1;
            
            try
            {

                CyritraTrans trans = new CyritraTrans(this.netConn.Con);
                CyritraGetConfig msg = new CyritraGetConfig();

                MelderiaNetMsg ret_msg = trans.SendWait(msg);

                if ((ret_msg != null) && (ret_msg is CyritraConfigReturn))
                {
                    CyritraConfigReturn conf_ret = (CyritraConfigReturn)ret_msg;
                    if (conf_ret != null)
                    {
                        // The returned config is a serialized blob that MelderiaConfig parses; a parse
                        // failure lands in the catch.
                        MemoryStream ms = new MemoryStream(conf_ret.config);
                        MelderiaConfig ccConfig = new MelderiaConfig(ms);
                        ccRepeaterPeerId = ccConfig.CC_ID;

                        success = true;
                    }
                }

            }
            catch
            {
                // An exception from the request or from parsing the config ends here, so
                // StartWorker fails without sending the watch request.
                ccRepeaterPeerId = -1;
                success = false;
            }

            return success;

        }
        #endregion METHODS

        ///////////////////////////////////////////////////////////////////////
        // EVENT HANDLERS
        ///////////////////////////////////////////////////////////////////////
        #region event handlers
        void Con_CyritraReceived(object sender, MelderiaNetMsg msg)
        {
            // Messages of any other type are dropped. RTD messages reach subscribers on the thread
            // that raised CyritraReceived.
            if ((msg is MelderiaRtdMsg) && (theRtdMsgAvailHandler != null))
            {
                MelderiaRtdMsg rtdMsg = (MelderiaRtdMsg)msg;
                theRtdMsgAvailHandler(this, rtdMsg);
            }
        }

        #endregion event handlers

    }
}
