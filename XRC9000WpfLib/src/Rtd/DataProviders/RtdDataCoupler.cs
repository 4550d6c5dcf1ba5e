using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using SytaDor;
using SytaDor.rtd;
using SytaDor.Util;
using SytaDor.Util.ComEnum;
using XRC9000WpfLib.Localization;
using XRC9000WpfLib.Rtd.Models;
using XRC9000WpfLib.Rtd.DataProviders;

namespace XRC9000WpfLib.Rtd.DataProviders
{
    /// <summary>
    /// Data couples between the RTD Handler, RTD Core Lib, 
    /// and the GUI itself.
    /// </summary>
    public class RtdDataCoupler
    {
        // Amount of time to wait for the Data Provider to Join
        const int CONSUMER_THREAD_JOIN_TIMEOUT_MS = 3000;

        // How long the Rtd Consumer thread should wait for the Message Qs lock before continuing
        const int CONSUMER_Q_LOCK_WAIT_MS = 50;

        private IRtdDataProvider rtdDataProvider;

        private Thread rtdConsumerThread;
        private volatile bool isRunning;

        private object lockSessionMap = new object();

        private Dictionary<string, RtdResourceModel> resourceMap = new Dictionary<string, RtdResourceModel>();

        private Dictionary<string, RtdSessionModel> sessionMap = new Dictionary<string, RtdSessionModel>();

        /// <summary>
        /// Q that the RTD events are placed in then fired if for multiple RTD listeners at the end of each loop.
        /// If not should not skip messages.
        /// </summary>
        private Queue<MelderiaRtdMsg> consumerQ = new Queue<MelderiaRtdMsg>();

        #region Events

        /// <summary>
        /// Passthrough event to data provider.
        /// </summary>
        public event RtdDataProviderFailedEventHandler DataProviderFailed
        {
            add
            {
                if (rtdDataProvider != null)
                {
                    rtdDataProvider.DataProviderFailed += value;
                }
            }

            remove
            {
                if (rtdDataProvider != null)
                {
                    rtdDataProvider.DataProviderFailed -= value;
                }
            }
        }

        /// <summary>
        /// Event occurs when a resource has been added
        /// </summary>
        public event Action<RtdResourceModel> ResourceAdded;

        /// <summary>
        /// Event occurs when a resource is removed.
        /// </summary>
        public event Action<RtdResourceModel> ResourceRemoved;

        /// <summary>
        /// Event occurs when a resource has been updated
        /// </summary>
        public event Action<RtdResourceModel> ResourceUpdated;

        /// <summary>
        /// Event occurs when a session was added
        /// </summary>
        public event Action<RtdSessionModel> SessionAdded;

        /// <summary>
        /// Event occurs when a session was updated
        /// </summary>
        public event Action<RtdSessionModel> SessionUpdated;

        /// <summary>
        /// Event occurs when an RTD has changed its session id
        /// </summary>
        public event Action<RtdSessionModel, Tuuid> SessionIdChanged;

        /// <summary>
        /// Event occurs when an RTD session has ended
        /// </summary>
        public event Action<RtdSessionModel> SessionEnded;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Constructor to define a data coupler that coordinates between a data provider and the GUI
        /// </summary>
        /// <param name="rtdDataProvider">The data provider to use</param>
        public RtdDataCoupler(IRtdDataProvider rtdDataProvider)
        {
            this.rtdDataProvider = rtdDataProvider;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Triggers the start for the data coupler
        /// </summary>
        public void Start()
        {
            // The flag is set before the thread starts, otherwise the consumer loop would test
            // false and exit at once.
            if (!isRunning)
            {
                this.isRunning = true;

                // The consumer thread is started before subscribing and before the provider
                // starts, so it is already waiting when the first message is queued.
                StartConsumerThread();

                rtdDataProvider.RtdMsgAvail += new RtdMsgAvailHandler(rtdDataProvider_RtdMsgAvail);
                rtdDataProvider.Start();
            }
        }

        /// <summary>
        /// Triggers the stop for the data couple
        /// </summary>
        public void Stop()
        {
            try
            {
                if (rtdDataProvider != null)
                {
                    // A new delegate over the same method and target compares equal, so this
                    // removes the handler added in Start.
                    rtdDataProvider.RtdMsgAvail -= new RtdMsgAvailHandler(rtdDataProvider_RtdMsgAvail);
                    rtdDataProvider.Stop();

                    // Provider is stopped and unsubscribed first so no new messages are queued
                    // while the consumer thread is being joined.
                    StopConsumerThread();

                    // After this Stop does nothing on a second call, and Start cannot be used
                    // again because it would dereference the null provider.
                    rtdDataProvider = null;
                }
            }
            catch
            {
                // If any step throws, the flag is still cleared so the consumer loop ends on its
                // next check.
                isRunning = false;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds a key for the resource map
        /// </summary>
        /// <param name="peerId"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        private string BuildResourceKey(int peerId, int slot)
        {
            // Key is "peer:slot", so peer 12 slot 2 becomes "12:2"; all resource lookups must
            // build the key this way to match.
            return string.Format("{0}:{1}", peerId, slot);
        }

        /// <summary>
        /// Build a session key for the local session dictionary
        /// </summary>
        /// <param name="sessionModel"></param>
        /// <returns></returns>
        private string BuildSessionKey(RtdSessionModel sessionModel)
        {
            return BuildSessionKey(sessionModel.SessionId);
        }

        /// <summary>
        /// Build a session id local session dictionary
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        private string BuildSessionKey(Tuuid sessionId)
        {
            // Session keys are the Tuuid's string form, so two messages with equal ids find the
            // same model.
            return sessionId.ToString();
        }

        #endregion Private Methods

        #region Worker implementations

        /// <summary>
        /// Handles messages from the wrapper layer. This layer handles the messages they come in while
        /// data coupling is on. Only one thread can run this code.
        /// </summary>
        /// <param name="sender">The event dispatcher</param>
        /// <param name="msg">The raw message from the RTD</param>
        private void rtdDataProvider_RtdMsgAvail(object sender, MelderiaRtdMsg msg)
        {
            bool lockTaken = false;

            try
            {
                // The provider raises this on its own thread; the queue lock is the only thing
                // shared with the consumer, so enqueue and pulse must happen under it or the
                // consumer could miss the wake-up.
                Monitor.Enter(consumerQ, ref lockTaken);
                consumerQ.Enqueue(msg);
                // Wakes the consumer at once instead of waiting out its 50 ms timeout; a missed
                // pulse only adds up to 50 ms of delay because the wait times out.
                Monitor.PulseAll(consumerQ);
            }
            finally
            {
                if (lockTaken != false)
                {
                    Monitor.Exit(consumerQ);
                }
            }
        }

        private void StartConsumerThread()
        {
            rtdConsumerThread = new Thread(new ThreadStart(RtdConsumer));
            rtdConsumerThread.IsBackground = true;
            rtdConsumerThread.Start();
        }

        private void StopConsumerThread()
        {
            // Cleared before the join so the consumer loop and the per-message check in the batch
            // loop both see it and exit.
            isRunning = false;

            try
            {
                if (rtdConsumerThread != null)
                {
                    if (rtdConsumerThread.IsAlive)
                    {
                        rtdConsumerThread.Join(CONSUMER_THREAD_JOIN_TIMEOUT_MS);
                        if (rtdConsumerThread.IsAlive)
                        {
                            // Only reached when the consumer is still alive after the 3000 ms
                            // join, e.g. blocked in a slow event handler.
                            rtdConsumerThread.Abort();
                        }
                    }
                    rtdConsumerThread = null;
                }
            }
            catch
            {
            }
        }

        private void RtdConsumer()
        {
            while (isRunning)
            {
                // Blocking wait, but it will wake up either on timeout or pulse
                bool lockTaken = false;

                try
                {
                    Monitor.Enter(consumerQ, ref lockTaken);

                    // wait for messages or time out
                    Monitor.Wait(consumerQ, CONSUMER_Q_LOCK_WAIT_MS);
                }
                finally
                {
                    if (lockTaken != false)
                    {
                        Monitor.Exit(consumerQ);
                    }
                }

                // if there are any messages take them out and process them
                if (consumerQ.Count > 0)
                {
                    MelderiaRtdMsg[] toHandle = null;
                    lockTaken = false;

                    try
                    {
                        Monitor.Enter(consumerQ, ref lockTaken);

                        // pop all the messages off the stack for processing.
                        // this will make sure we grab all messages available

                        toHandle = consumerQ.ToArray();
                        consumerQ.Clear();
                    }
                    finally
                    {
                        if (lockTaken != false)
                        {
                            Monitor.Exit(consumerQ);
                        }
                    }

                    // process the messages seperately
                    if (toHandle != null)
                    {
                        // Every handler below runs only on this consumer thread, so the resource
                        // map is touched by one thread alone and needs no lock; event subscribers
                        // are also called on this thread, not the UI thread.
                        HandleRtdMessages(toHandle);
                    }
                }
            }
        }

        private void HandleRtdMessages(MelderiaRtdMsg[] toHandle)
        {
            // this method will run within the context of the RTD consumer thread
            foreach (var msg in toHandle)
            {
                // Rechecked for each message so a Stop that arrives mid-batch ends handling at
                // once; the rest of the batch is dropped.
                if (!isRunning)
                {
                    // there is a chance that the data provider is done and we should just clean up
                    break;
                }

                // Each case casts with "as", so a message whose type does not match its op code
                // arrives as null, and every handler ignores a null message.
                switch (msg.OpCode)
                {
                    case (int)OpCodesEnum.RTD_Session_New:
                        HandleNewSession(msg as CyritraNewSessionRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Session_End:
                        HandleSessionEnded(msg as CyritraEndSessionRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Session_Update:
                        HandleSessionStateChanged(msg as CyritraSessionStateChange);
                        break;
                    case (int)OpCodesEnum.RTD_Session_IdChange:
                        HandleSessionIdChanged(msg as CyritraUpdateSessionId);
                        break;
                    case (int)OpCodesEnum.RTD_Session_Emerg:
                        HandleEmergencyDeclared(msg as CyritraEmergencyDeclarer);
                        break;
                    case (int)OpCodesEnum.RTD_Session_KeyUp:
                        HandleKeyUp(msg as CyritraKeyupRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Session_Unkey:
                    // This numeric op code is handled exactly like an unkey.
                    case CyritraUnkeyRtdSr14.OP_CODE: // "in error" op code
                        HandleUnkey(msg as CyritraUnkeyRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_Add:
                        HandleAddResource(msg as CyritraResourceAddedRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_Remove:
                        HandleRemoveResource(msg as CyritraResourceRemovedRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_Interference:
                        HandleInterferenceDetectedChanged(msg as CyritraInterferenceRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_BsiTransmitting:
                        HandleBsiTransmittingChanged(msg as CyritraBsiTransmitting);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_Locked:
                        HandleRepeaterLockedChanged(msg as CyritraRepeaterLockedRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_Alarm:
                        HandleRepeaterAlarmChanged(msg as CyritraRptrAlrmRtd);
                        break;
                    case (int)OpCodesEnum.RTD_Resource_ControlChannel:
                        HandleControlChannelChange(msg as CyritraRtdControlChannelChange);
                        break;
                }
            }
        }

        private void RaiseResourceAdded(RtdResourceModel resourceModel)
        {
            if (ResourceAdded != null)
            {
                ResourceAdded(resourceModel);
            }
        }

        private void RaiseResourceRemoved(RtdResourceModel resourceModel)
        {
            if (ResourceRemoved != null)
            {
                ResourceRemoved(resourceModel);
            }
        }

        private void RaiseResourceUpdated(RtdResourceModel resourceModel)
        {
            if (ResourceUpdated != null)
            {
                ResourceUpdated(resourceModel);
            }
        }

        private void RaiseSessionAdded(RtdSessionModel sessionModel)
        {
            sessionModel.LogCallEvent();
            if (SessionAdded != null)
            {
                SessionAdded(sessionModel);
            }
        }

        private void RaiseSessionUpdated(RtdSessionModel sessionModel)
        {
            sessionModel.LogCallEvent();
            if (SessionUpdated != null)
            {
                SessionUpdated(sessionModel);
            }
        }

        private void RaiseSessionEnded(RtdSessionModel sessionModel)
        {
            sessionModel.LogCallEvent();
            if (SessionEnded != null)
            {
                SessionEnded(sessionModel);
            }
        }

        private void RaiseSessionIdChanged(RtdSessionModel sessionModel, Tuuid oldSessionId)
        {
            sessionModel.LogCallEvent();
            if (SessionIdChanged != null)
            {
                SessionIdChanged(sessionModel, oldSessionId);
            }
        }

        /// <summary>
        /// Fires the add/update resource messages
        /// </summary>
        /// <param name="resourceAddedMsg"></param>
        private void HandleAddResource(CyritraResourceAddedRtd resourceAddedMsg)
        {
            if (resourceAddedMsg != null)
            {
                bool isUpdate = false; string key = BuildResourceKey(resourceAddedMsg.RepeaterId,
                     resourceAddedMsg.RepeaterSlot);
                RtdResourceModel resourceModel = null;

                // A repeated add for a known peer and slot reuses the same model, so subscribers
                // holding it see the change, and an update event is raised instead of an add.
                if (resourceMap.ContainsKey(key))
                {
                    resourceModel = resourceMap[key];
                    isUpdate = true;
                }
                else
                {
                    resourceModel = new RtdResourceModel();
                    resourceMap.Add(key, resourceModel);
                }

                resourceModel.RepeaterPeerId = resourceAddedMsg.RepeaterId;
                resourceModel.RepeaterSlot = resourceAddedMsg.RepeaterSlot;
                resourceModel.PeerMode = resourceAddedMsg.PeerMode;

                // if this is a control channel then flag it as such
                if (resourceModel.RepeaterPeerId == rtdDataProvider.CCRepeaterPeerId &&
                    resourceModel.RepeaterSlot == rtdDataProvider.CCRepeaterSlot)
                {
                    resourceModel.IsControlChannel = true;
                }

                if (isUpdate)
                {
                    RaiseResourceUpdated(resourceModel);
                }
                else
                {
                    RaiseResourceAdded(resourceModel);
                }
            }
        }

        /// <summary>
        /// Fires the removed resource event
        /// </summary>
        /// <param name="resourceRemovedMsg">MSG from RTD</param>
        private void HandleRemoveResource(CyritraResourceRemovedRtd resourceRemovedMsg)
        {
            if (resourceRemovedMsg != null)
            {
                RtdResourceModel resourceModel = null;
                string key = BuildResourceKey(resourceRemovedMsg.RepeaterId,
                    resourceRemovedMsg.RepeaterSlot);

                if (resourceMap.TryGetValue(key, out resourceModel))
                {
                    resourceMap.Remove(key);
                    RaiseResourceRemoved(resourceModel);
                }
            }
        }

        /// <summary>
        /// Changes the control channel status. NOTE: I believe that this state change is no longer flagged by
        /// user activated change to control channel.
        /// </summary>
        /// <param name="ccChangeMsg">MSG</param>
        private void HandleControlChannelChange(CyritraRtdControlChannelChange ccChangeMsg)
        {
            // Also skips the work when the old and new control channel are the same.
            if ((ccChangeMsg != null) && (ccChangeMsg.OldControlChannel != ccChangeMsg.NewControlChannel))
            {
                // we need to change the CC Provider references so that all future resources (added)
                // will be properly detected
                rtdDataProvider.CCRepeaterPeerId = ccChangeMsg.NewControlChannel;
                var oldKey = BuildResourceKey(ccChangeMsg.OldControlChannel, 1); // see def in getcc
                // The new control channel is looked up at slot 1 only; a resource on another slot
                // of that peer is not marked.
                var newKey = BuildResourceKey(ccChangeMsg.NewControlChannel, 1);

                // loop through all the resources and change the cc status
                foreach (var resource in resourceMap.Values)
                {
                    // Every flagged resource is cleared first, so at most the new one below holds
                    // the flag afterwards, and an update is raised for each one cleared.
                    if (resource.IsControlChannel)
                    {
                        resource.IsControlChannel = false;
                        RaiseResourceUpdated(resource);
                    }
                }

                RtdResourceModel newControlChannel = null;

                // If the new control channel has not been added yet, nothing is flagged here; the
                // check in HandleAddResource will flag it when it arrives, since the provider id
                // is already updated.
                if (resourceMap.TryGetValue(newKey, out newControlChannel))
                {
                    newControlChannel.IsControlChannel = true;
                    RaiseResourceUpdated(newControlChannel);
                }
            }
        }

        /// <summary>
        /// Handles interference status change for a resource
        /// </summary>
        /// <param name="intDetMsg">MSG</param>
        private void HandleInterferenceDetectedChanged(CyritraInterferenceRtd intDetMsg)
        {
            if (intDetMsg != null)
            {
                RtdResourceModel resourceModel = null;
                var key = BuildResourceKey(intDetMsg.RepeaterId, intDetMsg.RepeaterSlot);

                if (resourceMap.TryGetValue(key, out resourceModel))
                {
                    // only process the event if the state is different from what we have
                    if (resourceModel.IsInterferenceDetected != intDetMsg.InterferenceDetected)
                    {
                        resourceModel.IsInterferenceDetected = intDetMsg.InterferenceDetected;
                        RaiseResourceUpdated(resourceModel);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the BSI changed state for the repeater
        /// </summary>
        /// <param name="bsiTransMsg">MSG</param>
        private void HandleBsiTransmittingChanged(CyritraBsiTransmitting bsiTransMsg)
        {
            if (bsiTransMsg != null)
            {
                RtdResourceModel resourceModel = null;
                var key = BuildResourceKey(bsiTransMsg.RepeaterId, bsiTransMsg.RepeaterSlot);

                if (resourceMap.TryGetValue(key, out resourceModel))
                {
                    // only fire the update if the value changed
                    if (resourceModel.IsBsiTransmitting != bsiTransMsg.BsiTransmitting)
                    {
                        resourceModel.IsBsiTransmitting = bsiTransMsg.BsiTransmitting;
                        RaiseResourceUpdated(resourceModel);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the repeater locked changed event
        /// </summary>
        /// <param name="repeaterLockedMsg">MSG</param>
        private void HandleRepeaterLockedChanged(CyritraRepeaterLockedRtd repeaterLockedMsg)
        {
            if (repeaterLockedMsg != null)
            {
                RtdResourceModel resourceModel = null;
                var key = BuildResourceKey(repeaterLockedMsg.RepeaterId, repeaterLockedMsg.RepeaterSlot);

                if (resourceMap.TryGetValue(key, out resourceModel))
                {
                    // only process the update, if needed...
                    if (resourceModel.IsLocked != repeaterLockedMsg.isLocked)
                    {
                        resourceModel.IsLocked = repeaterLockedMsg.isLocked;
                        RaiseResourceUpdated(resourceModel);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the resource model call light state based upon an alarm change
        /// </summary>
        /// <param name="repeaterAlarmMsg"></param>
        private void HandleRepeaterAlarmChanged(CyritraRptrAlrmRtd repeaterAlarmMsg)
        {
            if (repeaterAlarmMsg != null)
            {
                RtdResourceModel resourceModel = null;
                var key = BuildResourceKey(repeaterAlarmMsg.RepeaterId, repeaterAlarmMsg.RepeaterSlot);

                if (resourceMap.TryGetValue(key, out resourceModel))
                {
                    // perhaps not the best implementation of this flag manipulation...
                    resourceModel.AlertsAlarms.SetFlagFromMask(
                        (ulong)repeaterAlarmMsg.AlarmCode, repeaterAlarmMsg.IsOn);

                    // regardless we should fire an update
                    RaiseResourceUpdated(resourceModel);
                }
            }
        }

        /// <summary>
        /// Simple helper method to build the resource key and attempt to find the resource model
        /// </summary>
        /// <param name="repeaterPeerId"></param>
        /// <param name="repeaterSlot"></param>
        /// <returns></returns>
        private RtdResourceModel GetResourceModel(int repeaterPeerId, int repeaterSlot)
        {
            RtdResourceModel resourceModel = null;
            var key = BuildResourceKey(repeaterPeerId, repeaterSlot);
            resourceMap.TryGetValue(key, out resourceModel);
            return resourceModel;
        }

        /// <summary>
        /// Marries the resource model to the session model - also flags the session model as being a 
        /// control channel session (if it is one).
        /// </summary>
        /// <param name="resourceModel">Resource</param>
        /// <param name="sessionModel">Session</param>
        private void MarryResourceAndSession(RtdResourceModel resourceModel, RtdSessionModel sessionModel)
        {
            if (resourceModel != null && sessionModel != null)
            {
                // Copies the resource's control channel flag and position onto the session at the
                // time of marriage; a later control channel change is not copied onto sessions
                // already married.
                sessionModel.IsControlChannel = resourceModel.IsControlChannel;
                sessionModel.RepeaterPeerId = resourceModel.RepeaterPeerId;
                sessionModel.RepeaterSlot = resourceModel.RepeaterSlot;

                // the marriage
                resourceModel.SessionModel = sessionModel;
            }
        }

        /// <summary>
        /// Checks the session flags to see if a shutdown has occured for some unknown reason
        /// </summary>
        /// <param name="msg">MSG from RTD</param>
        /// <param name="sessionModel">instance of the session model</param>
        private void CheckSessionFlags(MelderiaRtdMsg msg, RtdSessionModel sessionModel)
        {
            // Flags are always copied from the message, even when neither bad bit is set.
            sessionModel.Flags = msg.RtdFlags;
            // Either the zombie or bad-state bit ends the session locally, no matter what state
            // the message carried.
            if (((sessionModel.Flags & (int)SessionFlagsBitmapEnum.SessionZombie) ==
                (int)SessionFlagsBitmapEnum.SessionZombie) ||
                ((sessionModel.Flags & (int)SessionFlagsBitmapEnum.SessionBadState) ==
                (int)SessionFlagsBitmapEnum.SessionBadState))
            {
                // Zombie is tested first so a message with both bits set is reported as a zombie,
                // not a bad state.
                if ((sessionModel.Flags & (int)SessionFlagsBitmapEnum.SessionZombie) ==
                    (int)SessionFlagsBitmapEnum.SessionZombie)
                {
                    // Zombie is a sub state of bad state
                    sessionModel.ShutdownReason = SessionShutdownEnum.Zombie;
                }
                else
                {
                    sessionModel.ShutdownReason = SessionShutdownEnum.BadSessionState;
                }
                sessionModel.SessionState = SessionStateEnum.Ended;
                if (msg.Detail != string.Empty && msg.Detail != null)
                {
                    // The detail text is passed through the string lookup only when non-empty; an
                    // empty or null detail gives an empty description.
                    sessionModel.ShutdownDescription = ProjResourceMgrFact.GetDotNetGeneratedString(msg.Detail);
                }
                else
                {
                    sessionModel.ShutdownDescription = string.Empty;
                }
                sessionModel.SessionDescription = string.Empty;
            }
        }

        #region Session State changes

        private void HandleNewSession(CyritraNewSessionRtd newSessionRtdMsg)
        {
            if (newSessionRtdMsg != null)
            {
                var isUpdate = false;

                // newsession should only be used when the session is new but this inevitably could happen
                // here we just detect what happened and do the right thing to the model

                var key = BuildSessionKey(newSessionRtdMsg.SessionId);
                RtdSessionModel sessionModel = null;

                // A new-session message for an id already tracked updates the existing model
                // instead of throwing on a duplicate key.
                if (sessionMap.ContainsKey(key))
                {
                    sessionModel = sessionMap[key];
                    isUpdate = true;
                }
                else
                {
                    // add locking for this because multiple RTD handlers are getting started
                    // and sometimes (mostly on startup) 2X event handlers can occur which can cause
                    // the dictionary to blow up.

                    sessionModel = new RtdSessionModel();
                    // EndSessionTracking can remove from the map on another thread, so adds and
                    // removes that may race with it take this lock; the reads in this class are on
                    // the consumer thread and are not locked.
                    lock (lockSessionMap)
                    {
                        sessionMap.Add(key, sessionModel);
                    }
                }

                sessionModel.SessionId = newSessionRtdMsg.SessionId;
                sessionModel.SourceId = newSessionRtdMsg.SourceId;
                sessionModel.TargetId = newSessionRtdMsg.TargetId;
                sessionModel.Priority = newSessionRtdMsg.Priority;
                sessionModel.SessionType = (CallRequestTypeEnum)newSessionRtdMsg.SessionType;
                sessionModel.SessionState = (SessionStateEnum)newSessionRtdMsg.SessionState;

                if (newSessionRtdMsg.Detail != string.Empty && newSessionRtdMsg.Detail != null)
                {
                    sessionModel.ShutdownDescription =
                        ProjResourceMgrFact.GetDotNetGeneratedString(newSessionRtdMsg.Detail);
                }
                else
                {
                    sessionModel.ShutdownDescription = string.Empty;
                }

                if (!isUpdate)
                {
                    // Start time is set only for a new model, so a repeated new-session message
                    // keeps the first start time.
                    sessionModel.StartDt = DateTime.Now;
                }

                // Pending is always reported as Alerting here.
                if (sessionModel.SessionState == SessionStateEnum.Pending)
                {
                    // there is a state ordering issue in RTD regarding for phone sessions
                    // the sessionState varies greatly as the session  joins the resource
                    // or if it starts before the resource. Until this issue is standardized
                    // we need to force the session into the alerting state.
                    sessionModel.SessionState = SessionStateEnum.Alerting;
                }

                // Runs after the state is set so bad or zombie flags override it with Ended.
                CheckSessionFlags(newSessionRtdMsg, sessionModel);

                // A repeater id of 0 or below means no repeater; the session is raised without a
                // resource.
                if (newSessionRtdMsg.RepeaterId > 0)
                {
                    RtdResourceModel resourceModel = GetResourceModel(
                        newSessionRtdMsg.RepeaterId,
                        newSessionRtdMsg.RepeaterSlot);

                    if (resourceModel != null)
                    {
                        // these are married at this point

                        MarryResourceAndSession(resourceModel, sessionModel);
                        if (isUpdate)
                        {
                            RaiseSessionUpdated(sessionModel);
                        }
                        else
                        {
                            RaiseSessionAdded(sessionModel);
                        }

                        // The resource gets its own update because it now refers to this session.
                        RaiseResourceUpdated(resourceModel);
                    }
                    else
                    {
                        // there is a possiblity that this session hasn't received a resource add yet
                        // and for that reason we don't have a resource model but have to prepare for
                        // it later in the chain

                        if (isUpdate)
                        {
                            RaiseSessionUpdated(sessionModel);
                        }
                        else
                        {
                            RaiseSessionAdded(sessionModel);
                        }
                    }
                }
                else
                {
                    // host mode - simplex stuff
                    if (isUpdate)
                    {
                        RaiseSessionUpdated(sessionModel);
                    }
                    else
                    {
                        RaiseSessionAdded(sessionModel);
                    }
                }
            }
        }

        private void HandleSessionStateChanged(CyritraSessionStateChange sessionStateChangeMsg)
        {
            if (sessionStateChangeMsg != null)
            {
                RtdSessionModel sessionModel = null;

                // the repeater id could have been changed on the session because it is forwarded
                // to a new repeater

                var key = BuildSessionKey(sessionStateChangeMsg.SessionId);

                if (sessionMap.TryGetValue(key, out sessionModel))
                {
                    // Flags are set again inside CheckSessionFlags below; setting them here keeps
                    // them current even if that call changes.
                    sessionModel.SessionState = (SessionStateEnum)sessionStateChangeMsg.SessionState;
                    sessionModel.Flags = sessionStateChangeMsg.RtdFlags;

                    if (sessionModel.SessionState == SessionStateEnum.Pending)
                    {
                        // there is a state ordering issue in RTD regarding alerting 
                        // pending gets reported because the resource was added later.
                        // until these are resolved I'm just flagging this to alerting folks

                        sessionModel.SessionState = SessionStateEnum.Alerting;
                    }

                    if (sessionModel.SessionState == SessionStateEnum.Alerting)
                    {
                        // Start time is reset on every change that leaves the session Alerting,
                        // including a Pending state turned into Alerting above.
                        sessionModel.StartDt = DateTime.Now;
                    }

                    CheckSessionFlags(sessionStateChangeMsg, sessionModel);

                    if (sessionStateChangeMsg.RepeaterId > 0)
                    {
                        RtdResourceModel resourceModel = GetResourceModel(
                            sessionStateChangeMsg.RepeaterId,
                            sessionStateChangeMsg.RepeaterSlot);

                        // Re-marries only when the session moved to a different resource, so a
                        // forwarded call follows its repeater and the resource update is raised
                        // once per move.
                        if (resourceModel != null && resourceModel.SessionModel != sessionModel)
                        {
                            // should the session move to a new resource - handle repeater forwarding
                            MarryResourceAndSession(resourceModel, sessionModel);
                            RaiseSessionUpdated(sessionModel);
                            RaiseResourceUpdated(resourceModel);
                        }
                        else
                        {
                            RaiseSessionUpdated(sessionModel);
                        }
                    }
                    else
                    {
                        RaiseSessionUpdated(sessionModel);
                    }
                }
            }
        }

        private void HandleSessionEnded(CyritraEndSessionRtd endSessionRtdMsg)
        {
            if (endSessionRtdMsg != null)
            {
                RtdSessionModel sessionModel = null;
                var key = BuildSessionKey(endSessionRtdMsg.SessionId);

                if (sessionMap.TryGetValue(key, out sessionModel))
                {
                    sessionModel.Flags = endSessionRtdMsg.RtdFlags;
                    sessionModel.SessionState = SessionStateEnum.Ended;
                    // An unknown shutdown code is cast as is; CheckSessionFlags below may override
                    // reason and description when a bad bit is set.
                    sessionModel.ShutdownReason = (SessionShutdownEnum)endSessionRtdMsg.ShutdownReason;
                    // Unlike the other handlers, the detail is passed to the lookup without an
                    // empty or null check.
                    sessionModel.ShutdownDescription = ProjResourceMgrFact.GetDotNetGeneratedString(
                        endSessionRtdMsg.Detail);

                    // need to check the flags for bad stuff here I think
                    CheckSessionFlags(endSessionRtdMsg, sessionModel);

                    sessionModel.EndDt = DateTime.Now;

                    // we can no longer receive events for this session
                    // there will be another point where we delete it in the gui layer - but we need to 
                    // remove it from our lookup at some point anyway.
                    lock (lockSessionMap)
                    {
                        sessionMap.Remove(key);
                    }
                    RaiseSessionEnded(sessionModel);
                }
            }
        }

        private void HandleSessionIdChanged(CyritraUpdateSessionId updateSessionIdMsg)
        {
            if (updateSessionIdMsg != null)
            {
                RtdSessionModel sessionModel = null;
                var oldKey = BuildSessionKey(updateSessionIdMsg.oldSessionId);
                var newKey = BuildSessionKey(updateSessionIdMsg.newSessionId);

                // If the new id is already tracked the change is ignored and the old entry stays,
                // so two models never share one key.
                if (!sessionMap.ContainsKey(newKey))
                {
                    if (sessionMap.TryGetValue(oldKey, out sessionModel))
                    {
                        // because conditional threading and event ordering servers turn into a mess
                        // we take extra precautionary measures here
                        lock (lockSessionMap)
                        {
                            sessionMap.Remove(oldKey);
                            sessionModel.SessionId = updateSessionIdMsg.newSessionId;
                            // Checked again under the lock because another thread may have added
                            // the new key since the first check.
                            if (!sessionMap.ContainsKey(newKey))
                            {
                                sessionMap.Add(newKey, sessionModel);
                            }
                        }

                        // The old id is passed so subscribers can find the model they stored under
                        // it.
                        RaiseSessionIdChanged(sessionModel, updateSessionIdMsg.oldSessionId);
                    }
                }
            }
        }

        private void HandleEmergencyDeclared(CyritraEmergencyDeclarer emergDeclMsg)
        {
            if (emergDeclMsg != null)
            {
                var key = BuildSessionKey(emergDeclMsg.SessionId);
                RtdSessionModel sessionModel = null;
                if (sessionMap.TryGetValue(key, out sessionModel))
                {
                    sessionModel.SourceId = emergDeclMsg.SourceId;
                    sessionModel.SessionType = CallRequestTypeEnum.EmergencyCall;
                    // Raises the event directly, so unlike RaiseSessionUpdated no call event is
                    // logged for an emergency.
                    if (SessionUpdated != null)
                    {
                        SessionUpdated(sessionModel);
                    }
                }
            }
        }

        private void HandleKeyUp(CyritraKeyupRtd keyUpMsg)
        {
            if (keyUpMsg != null)
            {
                var key = BuildSessionKey(keyUpMsg.SessionId);
                RtdSessionModel sessionModel = null;
                if (sessionMap.TryGetValue(key, out sessionModel))
                {
                    sessionModel.SessionDescription = String.Format(
                        ProjResourceMgrFact.GetString("@RTD_Keyup_Radio"), keyUpMsg.SourceId);
                    RaiseSessionUpdated(sessionModel);
                }
            }
        }

        private void HandleUnkey(CyritraUnkeyRtd unkeyMsg)
        {
            if (unkeyMsg != null)
            {
                var key = BuildSessionKey(unkeyMsg.SessionId);
                RtdSessionModel sessionModel = null;
                if (sessionMap.TryGetValue(key, out sessionModel))
                {
                    sessionModel.SessionDescription = String.Format(
                        ProjResourceMgrFact.GetString("@RTD_Unkey_Radio"), unkeyMsg.SourceId);
                    RaiseSessionUpdated(sessionModel);
                }
            }
        }

        #endregion Session State changes

        /// <summary>
        /// Should be called after a session has ended and we no longer wish to track a specific session.
        /// </summary>
        /// <param name="sessionId"></param>
        public void EndSessionTracking(Tuuid sessionId)
        {
            // Called from outside the consumer thread, so the removal takes the lock; removing a
            // missing key does nothing.
            var key = BuildSessionKey(sessionId);
            lock (lockSessionMap)
            {
                sessionMap.Remove(key);
            }
        }

        #endregion Worker implementations
    }
}
