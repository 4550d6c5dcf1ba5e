/*
 * Tracks the superframes reported for each repeater and slot of one network connection and turns
 * device messages into events. Start launches a background worker, sends a start request and seeds
 * superframeDict from the channel response headers, then subscribes Con_CyritraReceived, which
 * queues frame reports and channel added or removed messages on msgQ. MsgQueueWorker drains msgQ
 * and dispatches through OnNetMsg to handlers that update superframeDict and raise ReportChAdded,
 * ReportChRemoved or FrameUpdated. PopulateSuperframe replays a tracked superframe's frames and
 * requests the missing ones, recording each in pendingFrameRequests so the matching report is
 * flagged solicited. Stop unsubscribes, sends a stop request and clears the tracked superframes on
 * an ACK.
 */
using CPFormsControlsLib;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Fgps;
using System;
using System.Collections.Generic;
using System.Threading;

namespace SollaTra.Fgps.TrackingWindow
{
    public class MelderiaFgpsRChTrackingController
    {
        /// <summary>
        /// Result of Start: SUCCESS on a channel response, NAK on a NAK reply, TIMEOUT for any
        /// other reply.
        /// </summary>
        public enum ControllerStartResponse
        {
            SUCCESS,
            NAK,
            TIMEOUT,
        }
        /// <summary>
        /// Result of FindSuperframeForSuid; Repeater and Slot stay -1 and IsAssigned stays false
        /// unless a find-user response arrives.
        /// </summary>
        public class FindSuperframeResult
        {
            public bool IsAssigned { get; set; }
            public int Repeater { get; set; }
            public int Slot { get; set; }
            public int Suid { get; set; }
            public FindSuperframeResult()
            {
            }
        }
        /// <summary>
        /// These events are raised synchronously on whichever thread runs the raising code: the
        /// queue worker for received messages, the caller for Start and PopulateSuperframe.
        /// </summary>
        public event EventHandler<MelderiaFgpsReportChAddedEventArgs> ReportChAdded;
        public event EventHandler<MelderiaFgpsReportChRemovedEventArgs> ReportChRemoved;
        public event EventHandler<MelderiaFgpsFrameUpdatedEventArgs> FrameUpdated;
        private MelderiaNetConnection netCon;
        /// <summary>
        /// Loop condition for the queue worker; Start sets it true before the thread starts and
        /// Stop clears it.
        /// </summary>
        private bool isMsgQRunning;
        /// <summary>
        /// Tracked superframes keyed by BuildSfKey's "repeater:slot" string; every access locks the
        /// dictionary itself.
        /// </summary>
        private Dictionary<string, MelderiaFgpsSuperframe> superframeDict = new Dictionary<string, MelderiaFgpsSuperframe>();
        /// <summary>
        /// Received messages of the three tracked op codes, filled by Con_CyritraReceived and
        /// drained by MsgQueueWorker; the queue object serves both as the lock and as the Monitor
        /// signal.
        /// </summary>
        private Queue<MelderiaNetMsg> msgQ = new Queue<MelderiaNetMsg>();
        private Thread msgQWorkerThread;
        /// <summary>
        /// Frame requests in flight from PopulateSuperframe, keyed by the request's message id as a
        /// string so HandleFrameReport can mark a report with the same id as solicited.
        /// </summary>
        private Dictionary<string, CyritraFgpsFrameRequest> pendingFrameRequests = new Dictionary<string, CyritraFgpsFrameRequest>();
        private MelderiaFgpsTestDataGenerator testGen;
        public MelderiaFgpsRChTrackingController(MelderiaNetConnection netCon)
        {
            this.netCon = netCon;
        }
        public MelderiaFgpsRChTrackingController.ControllerStartResponse Start()
        {
            MelderiaFgpsRChTrackingController.ControllerStartResponse result = MelderiaFgpsRChTrackingController.ControllerStartResponse.SUCCESS;
            // The worker is running and waiting on msgQ before any message can be queued by the
            // subscription made below.
            isMsgQRunning = true;
            msgQWorkerThread = new Thread(MsgQueueWorker);
            msgQWorkerThread.Name = "MelderiaFgpsRChTrackingController.MsgQueueWorker";
            msgQWorkerThread.IsBackground = true;
            msgQWorkerThread.Start();
            // A single attempt is made, and the thread calling Start blocks in SendWait until it
            // returns.
            CyritraTrans cyritraTrans = new CyritraTrans(netCon.Con);
            cyritraTrans.SetTimeout(5000);
            cyritraTrans.MaxAttempts = 1;
            MelderiaNetMsg melderiaNetMsg = cyritraTrans.SendWait(new CyritraFgpsStart());
            if (melderiaNetMsg is CyritraFgpsChannelResp)
            {
                CyritraFgpsChannelResp cyritraFgpsChannelResp = melderiaNetMsg as CyritraFgpsChannelResp;
                // AddNewSuperframe takes this same lock again, which Monitor allows on the same
                // thread; ReportChAdded handlers for each seeded header therefore run on the
                // caller's thread while the dictionary is still locked.
                lock (superframeDict)
                {
                    foreach (MelderiaFgpsSuperframeHeader header in cyritraFgpsChannelResp.ResponseHeaders)
                    {
                        MelderiaFgpsSuperframe melderiaFgpsSuperframe = new MelderiaFgpsSuperframe
                        {
                            Header = header
                        };
                        AddNewSuperframe(melderiaFgpsSuperframe);
                    }
                }
                // Received messages reach the queue only after this subscription, which happens
                // only after a channel response and after seeding, so a NAK or timeout leaves the
                // controller unsubscribed.
                netCon.Con.CyritraReceived += new CyritraHandler(Con_CyritraReceived);
                result = MelderiaFgpsRChTrackingController.ControllerStartResponse.SUCCESS;
            }
            else
            {
                // Any reply that is neither a channel response nor a NAK counts as TIMEOUT.
                if (melderiaNetMsg is CyritraNak)
                {
                    result = MelderiaFgpsRChTrackingController.ControllerStartResponse.NAK;
                }
                else
                {
                    result = MelderiaFgpsRChTrackingController.ControllerStartResponse.TIMEOUT;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns true only on an ACK, and only then is the dictionary cleared; the unsubscribe
        /// and the cleared run flag happen whatever the reply.
        /// </summary>
        public bool Stop()
        {
            bool result = false;
            isMsgQRunning = false;
            // Delegate removal compares target and method, so this new delegate detaches the one
            // added in Start.
            netCon.Con.CyritraReceived -= new CyritraHandler(Con_CyritraReceived);
            CyritraTrans cyritraTrans = new CyritraTrans(netCon.Con);
            MelderiaNetMsg melderiaNetMsg = cyritraTrans.SendWait(new CyritraFgpsStop());
            if (melderiaNetMsg is CyritraAck)
            {
                result = true;
                isMsgQRunning = false;
                lock (superframeDict)
                {
                    superframeDict.Clear();
                }
            }
            return result;
        }
        /// <summary>
        /// Replays the non-empty frames of a tracked superframe as FrameUpdated events, then
        /// requests each missing frame in turn. Does nothing for a superframe not held as a value
        /// in the dictionary. Runs on the caller's thread and blocks in SendWait once per missing
        /// frame.
        /// </summary>
        public void PopulateSuperframe(MelderiaFgpsSuperframe superframe)
        {
            bool isTracked = false;
            lock (this.superframeDict)
            {
                isTracked = this.superframeDict.ContainsValue(superframe);
            }
            if (isTracked)
            {
                for (int i = 0; i < MelderiaFgpsSuperframe.FRAME_COUNT; i++)
                {
                    // Only frames holding at least one entry are reported; IsSolicited is left
                    // false on these events.
                    if (superframe.GetFrame(i).Count > 0)
                    {
                        // Copying the delegate first means a subscriber removed between the null
                        // check and the call cannot cause a null invocation.
                        EventHandler<MelderiaFgpsFrameUpdatedEventArgs> frameUpdatedHandler = FrameUpdated;
                        if (frameUpdatedHandler != null)
                        {
                            MelderiaFgpsFrameUpdatedEventArgs e = new MelderiaFgpsFrameUpdatedEventArgs
                            {
                                Repeater = superframe.Header.Repeater,
                                Slot = superframe.Header.Slot,
                                UpdatedFrame = i
                            };
                            frameUpdatedHandler(this, e);
                        }
                    }
                }
                List<int> missingFrames = superframe.GetMissingFrames();
                foreach (int frame in missingFrames)
                {
                    CyritraFgpsFrameRequest cyritraFgpsFrameRequest = new CyritraFgpsFrameRequest
                    {
                        Repeater = superframe.Header.Repeater,
                        Slot = superframe.Header.Slot,
                        Frame = frame
                    };
                    // Registering before sending lets the worker thread, which may receive the
                    // matching report while SendWait blocks, mark it solicited; Add throws if the
                    // same message id string is already pending.
                    lock (this.pendingFrameRequests)
                    {
                        this.pendingFrameRequests.Add(cyritraFgpsFrameRequest.MessageId.ToString(), cyritraFgpsFrameRequest);
                    }
                    CyritraTrans cyritraTrans = new CyritraTrans(this.netCon.Con);
                    cyritraTrans.SendWait(cyritraFgpsFrameRequest);
                    // Removed after SendWait whether or not a report arrived; if HandleFrameReport
                    // already removed it, Remove just returns false.
                    lock (this.pendingFrameRequests)
                    {
                        this.pendingFrameRequests.Remove(cyritraFgpsFrameRequest.MessageId.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Builds the dictionary key, e.g. repeater 5 and slot 1 give "5:1"; every lookup and
        /// insert goes through this format.
        /// </summary>
        private string BuildSfKey(int repeater, int slot)
        {
            return string.Format("{0}:{1}", repeater, slot);
        }
        /// <summary>
        /// Does no processing itself: only frame reports and channel added or removed messages are
        /// queued, other op codes are dropped, and PulseAll wakes the worker waiting on msgQ.
        /// </summary>
        private void Con_CyritraReceived(object sender, MelderiaNetMsg msg)
        {
            if (msg.OpCode == CyritraFgpsFrameReport.OP_CODE || msg.OpCode == CyritraFgpsChannelAdded.OP_CODE ||
                msg.OpCode == CyritraFgpsChannelRemoved.OP_CODE)
            {
                lock (msgQ)
                {
                    msgQ.Enqueue(msg);
                    Monitor.PulseAll(msgQ);
                }
            }
        }
        /// <summary>
        /// Builds a channel response with five headers for repeaters 5 through 9, all on slot 1, so
        /// seeding from it would give keys "5:1" to "9:1".
        /// </summary>
        private CyritraFgpsChannelResp GetTestChannelResp()
        {
            CyritraFgpsChannelResp cyritraFgpsChannelResp = new CyritraFgpsChannelResp();
            cyritraFgpsChannelResp.ResponseHeaders = new List<MelderiaFgpsSuperframeHeader>();

            for (int i = 5; i < 10; i++)
            {
                MelderiaFgpsSuperframeHeader item = new MelderiaFgpsSuperframeHeader()
                {
                    FrameIndex = 255,
                    FrameType = FgpsFrameType.Thirty_Sec,
                    HeaderFlags = FgpsHeaderFlag.None,
                    Repeater = i,
                    Slot = 1,
                    StartTime = DateTime.Now,
                    TotalWindows = 70
                };
                cyritraFgpsChannelResp.ResponseHeaders.Add(item);
            }
            return cyritraFgpsChannelResp;
        }
        /// <summary>
        /// Monitor.Wait releases msgQ while blocked and reacquires it on waking; the inner loop
        /// rechecks because a wake does not guarantee a queued message.
        /// </summary>
        private void MsgQueueWorker()
        {
            while (isMsgQRunning)
            {
                MelderiaNetMsg melderiaNetMsg = null;
                lock (msgQ)
                {
                    while (isMsgQRunning && msgQ.Count == 0)
                    {
                        Monitor.Wait(msgQ);
                    }
                    // The wait loop can also end because isMsgQRunning turned false with the queue
                    // empty, so the dequeue is guarded.
                    if (msgQ.Count > 0)
                    {
                        melderiaNetMsg = msgQ.Dequeue();
                    }
                }
                // The message is handled after the lock is released, so handlers and event
                // subscribers never stop Con_CyritraReceived from queuing.
                if (melderiaNetMsg != null)
                {
                    OnNetMsg(melderiaNetMsg);
                }
            }
        }
        private void OnNetMsg(MelderiaNetMsg msg)
        {
            // Dispatches by op code; each as-cast yields null if the object is not the expected
            // type, and every handler ignores a null.
            switch (msg.OpCode)
            {
                case CyritraFgpsFrameReport.OP_CODE:
                    {
                        CyritraFgpsFrameReport report = (msg as CyritraFgpsFrameReport);
                        HandleFrameReport(report);
                        return;
                    }
                case CyritraFgpsChannelAdded.OP_CODE:
                    {
                        CyritraFgpsChannelAdded chAdded = (msg as CyritraFgpsChannelAdded);
                        HandleChannelAdded(chAdded);
                        return;
                    }
                case CyritraFgpsChannelRemoved.OP_CODE:
                    {
                        CyritraFgpsChannelRemoved chRemoved = (msg as CyritraFgpsChannelRemoved);
                        this.HandleChannelRemoved(chRemoved);
                        return;
                    }
            }
        }
        /// <summary>
        /// Starts an empty superframe from the added channel's header; an existing entry for the
        /// same repeater and slot is replaced through AddNewSuperframe.
        /// </summary>
        private void HandleChannelAdded(CyritraFgpsChannelAdded chAdded)
        {
            if (chAdded != null)
            {
                this.BuildSfKey(chAdded.Header.Repeater, chAdded.Header.Slot);
                MelderiaFgpsSuperframe melderiaFgpsSuperframe = new MelderiaFgpsSuperframe();
                melderiaFgpsSuperframe.Header = chAdded.Header;
                this.AddNewSuperframe(melderiaFgpsSuperframe);
            }
        }
        /// <summary>
        /// Inserts or replaces the entry for the superframe's key and raises ReportChAdded with
        /// that one superframe. A replaced instance is no longer in the dictionary, so later
        /// PopulateSuperframe calls with it do nothing.
        /// </summary>
        private void AddNewSuperframe(MelderiaFgpsSuperframe superframe)
        {
            string key = BuildSfKey(superframe.Header.Repeater, superframe.Header.Slot);
            lock (this.superframeDict)
            {
                if (this.superframeDict.ContainsKey(key))
                {
                    this.superframeDict.Remove(key);
                }
                this.superframeDict.Add(key, superframe);
            }
            // The event is raised outside this method's lock, but still under the lock Start holds
            // while seeding.
            EventHandler<MelderiaFgpsReportChAddedEventArgs> chAddedHandler = this.ReportChAdded;
            if (chAddedHandler != null)
            {
                MelderiaFgpsReportChAddedEventArgs melderiaFgpsReportChAddedEventArgs = new MelderiaFgpsReportChAddedEventArgs();
                melderiaFgpsReportChAddedEventArgs.SuperframeList.Add(superframe);
                chAddedHandler(this, melderiaFgpsReportChAddedEventArgs);
            }
        }
        /// <summary>
        /// Removing an untracked key is a no-op, yet ReportChRemoved is still raised with the
        /// message's repeater, slot and reason.
        /// </summary>
        private void HandleChannelRemoved(CyritraFgpsChannelRemoved chRemoved)
        {
            if (chRemoved != null)
            {
                string key = BuildSfKey(chRemoved.Repeater, chRemoved.Slot);
                lock (this.superframeDict)
                {
                    this.superframeDict.Remove(key);
                }
                EventHandler<MelderiaFgpsReportChRemovedEventArgs> chRemovedHandler = this.ReportChRemoved;
                if (chRemovedHandler != null)
                {
                    MelderiaFgpsReportChRemovedEventArgs e = new MelderiaFgpsReportChRemovedEventArgs
                    {
                        Repeater = chRemoved.Repeater,
                        Slot = chRemoved.Slot,
                        RemoveReason = chRemoved.RemoveReason
                    };
                    chRemovedHandler(this, e);
                }
            }
        }
        /// <summary>
        /// Merges one reported frame into the tracked superframe and raises FrameUpdated for it. A
        /// report whose message id matches a pending request is solicited and leaves the tracked
        /// header and LastUpdatedFrame untouched; an unsolicited one updates both. A report for an
        /// unknown repeater and slot creates a new superframe and raises ReportChAdded instead of
        /// FrameUpdated.
        /// </summary>
        private void HandleFrameReport(CyritraFgpsFrameReport report)
        {
            if (report != null)
            {
                string key = this.BuildSfKey(report.Superframe.Header.Repeater, report.Superframe.Header.Slot);
                MelderiaFgpsSuperframe melderiaFgpsSuperframe = null;
                lock (this.superframeDict)
                {
                    if (this.superframeDict.ContainsKey(key))
                    {
                        melderiaFgpsSuperframe = this.superframeDict[key];
                    }
                }
                if (melderiaFgpsSuperframe != null)
                {
                    // A frame index the tracked superframe rejects is dropped with no event.
                    if (melderiaFgpsSuperframe.IsExistingFrame(report.Superframe.Header.FrameIndex))
                    {
                        melderiaFgpsSuperframe.SetFrameWindows(report.Superframe.Header.FrameIndex, report.Superframe.GetFrame(report.Superframe.Header.FrameIndex));
                        MelderiaFgpsFrameUpdatedEventArgs e = new MelderiaFgpsFrameUpdatedEventArgs
                        {
                            Repeater = report.Superframe.Header.Repeater,
                            Slot = report.Superframe.Header.Slot,
                            UpdatedFrame = report.Superframe.Header.FrameIndex
                        };
                        lock (this.pendingFrameRequests)
                        {
                            CyritraFgpsFrameRequest cyritraFgpsFrameRequest = null;
                            // Example: a request sent with message id 42 is stored under "42"; a
                            // report carrying message id 42 finds it, is flagged solicited and
                            // consumes the entry.
                            this.pendingFrameRequests.TryGetValue(report.MessageId.ToString(), out cyritraFgpsFrameRequest);
                            if (cyritraFgpsFrameRequest != null)
                            {
                                e.IsSolicited = true;
                                this.pendingFrameRequests.Remove(cyritraFgpsFrameRequest.MessageId.ToString());
                            }
                            else
                            {
                                e.IsSolicited = false;
                                melderiaFgpsSuperframe.LastUpdatedFrame = report.Superframe.Header.FrameIndex;
                                // Unsolicited frame 0 with CLEAR_AND_RESET empties every other
                                // frame, while frame 0 keeps the windows just copied in.
                                // FrameUpdated fires for frames 1 onward before the event for
                                // frame 0, and these handlers run while pendingFrameRequests is
                                // locked.
                                if (report.Superframe.Header.FrameIndex == 0 && report.Superframe.Header.HeaderFlags.HasFlag(FgpsHeaderFlag.CLEAR_AND_RESET))
                                {
                                    melderiaFgpsSuperframe.ClearAllFramesExceptZero();
                                    for (int i = 1; i < MelderiaFgpsSuperframe.FRAME_COUNT; i++)
                                    {
                                        // Set this frame to empty and raise event.
                                        MelderiaFgpsFrameUpdatedEventArgs ev = new MelderiaFgpsFrameUpdatedEventArgs
                                        {
                                            Repeater = report.Superframe.Header.Repeater,
                                            Slot = report.Superframe.Header.Slot,
                                            UpdatedFrame = i
                                        };
                                        var upFrmHandler = this.FrameUpdated;
                                        if (upFrmHandler != null)
                                        {
                                            upFrmHandler(this, ev);
                                        }
                                    }                                   
                                }
                                // The tracked header is replaced only on the unsolicited path.
                                melderiaFgpsSuperframe.Header = report.Superframe.Header;
                            }
                        }
                        // The event for the reported frame is raised after the pending-request
                        // lock is released.
                        EventHandler<MelderiaFgpsFrameUpdatedEventArgs> frameUpdatedHandler = this.FrameUpdated;
                        if (frameUpdatedHandler != null)
                        {
                            frameUpdatedHandler(this, e);
                            return;
                        }
                    }
                }
                else
                {
                    // Couldn't find the superframe, should create a new one and then update the status.
                    melderiaFgpsSuperframe = new MelderiaFgpsSuperframe
                    {
                        Header = report.Superframe.Header
                    };
                    // Unlike the tracked path, the frame index is not checked with IsExistingFrame
                    // before copying.
                    melderiaFgpsSuperframe.SetFrameWindows(report.Superframe.Header.FrameIndex, report.Superframe.GetFrame(report.Superframe.Header.FrameIndex));
                    melderiaFgpsSuperframe.LastUpdatedFrame = report.Superframe.Header.FrameIndex;
                    AddNewSuperframe(melderiaFgpsSuperframe);
                }
            }
        }
        /// <summary>
        /// Asks the device which repeater and slot a subscriber id is on, blocking in SendWait. Any
        /// reply other than a find-user response, such as a NAK, returns the defaults with
        /// IsAssigned false.
        /// </summary>
        public MelderiaFgpsRChTrackingController.FindSuperframeResult FindSuperframeForSuid(int suid)
        {
            MelderiaFgpsRChTrackingController.FindSuperframeResult findSuperframeResult = new MelderiaFgpsRChTrackingController.FindSuperframeResult
            {
                IsAssigned = false,
                Repeater = -1,
                Slot = -1,
                Suid = suid
            };
            MelderiaNetMsg netMsg = new CyritraFgpsFindUserRequest
            {
                SuId = suid
            };
            CyritraTrans cyritraTrans = new CyritraTrans(netCon.Con);
            CyritraFgpsFindUserResponse cyritraFgpsFindUserResponse = cyritraTrans.SendWait(netMsg) as CyritraFgpsFindUserResponse;
            if (cyritraFgpsFindUserResponse != null)
            {
                findSuperframeResult.IsAssigned = true;
                findSuperframeResult.Repeater = cyritraFgpsFindUserResponse.Repeater;
                findSuperframeResult.Slot = cyritraFgpsFindUserResponse.Slot;
            }
            return findSuperframeResult;
        }
    }
}
