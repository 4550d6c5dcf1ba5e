/*
 * Simulates a live feed of repeater resources and group-call sessions, raising each change as a
 * Cyritra message through RtdMsgAvail. Start launches a background thread that builds two slots
 * per repeater, marks slot 1 of the control-channel peer, fills the session quota and arms a
 * one-shot 300 ms timer that re-arms itself after each tick. Each tick toggles keyup and unkey on
 * active sessions, promotes pending sessions onto free traffic slots, ends sessions whose random
 * in-call time has run out, and creates new sessions to refill the quota. The resource table and
 * the active and pending session tables are shared by these steps: the code takes each table's
 * lock while copying it to an array or adding and removing entries, then works on the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SytaDor.Util;
using ComEnum = SytaDor.Util.ComEnum;
using System.Timers;
using XRC9000WpfLib.Rtd.Models;
using SytaDor;
using SytaDor.rtd;

namespace XRC9000WpfLib.Rtd.DataProviders
{
   /// <summary>
   /// An active session owns one non-control resource through that resource's SessionModel. A
   /// pending one owns none and waits for AssignNextAvailResource to find a free slot.
   /// </summary>
   public class RtdTestDataProvider : IRtdDataProvider
   {

      #region Constants

      /// <summary>
      /// The constructor uses this to cap repeaterCount, so with two slots per repeater there are
      /// at most 30 resources.
      /// </summary>
      private const int MAX_REPEATER_COUNT = 15;
      /// <summary>
      /// The in-call, priority and id ranges are passed to Random.Next, whose upper bound is
      /// exclusive: calls last 5 to 24 s, priorities are 2 to 7 and ids are 1 to 49999.
      /// </summary>
      private const int MIN_INCALL_TIME_SEC = 5;
      private const int MAX_INCALL_TIME_SEC = 25;
      private const int MIN_PRIORITY = 2;
      private const int MAX_PRIORITY = 8;
      private const int MIN_ID = 1;
      private const int MAX_ID = 50000;
      /// <summary>
      /// This is the delay between the end of one tick and the start of the next, because the timer
      /// is one-shot and is re-armed at the end of each tick.
      /// </summary>
      private const int TEST_TIMER_INTERVAL_MS = 300;

      #endregion

      #region Fields/Properties

      /// <summary>
      /// Backing delegate for RtdMsgAvail; every Broadcast method invokes it when it is non-null.
      /// </summary>
      private RtdMsgAvailHandler mRtdMsgAvail;

      public event RtdMsgAvailHandler RtdMsgAvail
      {
         // Lock-free add: the handler is combined onto the current list and published with
         // CompareExchange. If another thread changed the field in between, the loop retries with
         // the newer list, so no concurrent subscription is lost.
         add
         {
            RtdMsgAvailHandler initial;
            RtdMsgAvailHandler current = mRtdMsgAvail;
            do
            {
               initial = current;
               RtdMsgAvailHandler updated = (RtdMsgAvailHandler)Delegate.Combine(initial, value);
               current = Interlocked.CompareExchange<RtdMsgAvailHandler>(ref mRtdMsgAvail, updated, initial);
            } while (current != initial);
         }
         // Same retry loop as add, using Delegate.Remove; removing a handler that is not
         // subscribed leaves the list unchanged.
         remove
         {
            RtdMsgAvailHandler initial;
            RtdMsgAvailHandler current = mRtdMsgAvail;
            do
            {
               initial = current;
               RtdMsgAvailHandler updated = (RtdMsgAvailHandler)Delegate.Remove(initial, value);
               current = Interlocked.CompareExchange<RtdMsgAvailHandler>(ref mRtdMsgAvail, updated, initial);
            } while (current != initial);
         }
      }

      private RtdDataProviderFailedEventHandler mDataProviderFailed;

      public event RtdDataProviderFailedEventHandler DataProviderFailed
      {
         // Uses the same compare-and-swap subscription loop as RtdMsgAvail.
         add
         {
            RtdDataProviderFailedEventHandler initial;
            RtdDataProviderFailedEventHandler current = mDataProviderFailed;
            do
            {
               initial = current;
               RtdDataProviderFailedEventHandler updated = (RtdDataProviderFailedEventHandler)Delegate.Combine(initial, value);
               current = Interlocked.CompareExchange<RtdDataProviderFailedEventHandler>(ref mDataProviderFailed, updated, initial);
            } while (current != initial);
         }
         remove
         {
            RtdDataProviderFailedEventHandler initial;
            RtdDataProviderFailedEventHandler current = mDataProviderFailed;
            do
            {
               initial = current;
               RtdDataProviderFailedEventHandler updated = (RtdDataProviderFailedEventHandler)Delegate.Remove(initial, value);
               current = Interlocked.CompareExchange<RtdDataProviderFailedEventHandler>(ref mDataProviderFailed, updated, initial);
            } while (current != initial);
         }
      }

      /// <summary>
      /// CreateResources marks slot 1 of this peer as the control channel, and
      /// AssignNextAvailResource never places a session on that slot.
      /// </summary>
      private int ccRepeaterPeerId = 1;

      /// <summary>
      /// The constructor replaces both values. repeaterCount sets how many repeaters
      /// CreateResources builds, and maxActiveTestSessions is the quota of active plus pending
      /// sessions that each tick refills to.
      /// </summary>
      private int repeaterCount = MAX_REPEATER_COUNT;
      private int maxActiveTestSessions = MAX_REPEATER_COUNT;

      /// <summary>
      /// Resources are keyed by BuildResourceKey as "peer:slot".
      /// </summary>
      private Dictionary<string, RtdResourceModel> testResources = new Dictionary<string, RtdResourceModel>();
      /// <summary>
      /// Both tables are keyed by session id, and a session sits in at most one of them.
      /// </summary>
      private Dictionary<Tuuid, RtdTestSession> activeTestSessions = new Dictionary<Tuuid, RtdTestSession>();
      private Dictionary<Tuuid, RtdTestSession> pendingTestSessions = new Dictionary<Tuuid, RtdTestSession>();

      /// <summary>
      /// StartWorker configures this timer and Stop disposes it.
      /// </summary>
      private System.Timers.Timer testTimer = new System.Timers.Timer();
      private bool isRunning = false;
      private bool isStopped = false;

      public bool IsRunning
      {
         get { return isRunning; }
      }

      /// <summary>
      /// randomGen drives ids, priorities, in-call times and key timing. The second generator,
      /// random, declared below, picks only shutdown reasons.
      /// </summary>
      private Random randomGen = new Random();
      /// <summary>
      /// Holds the index, in the resource snapshot, of the last slot handed out; the initial -1
      /// makes the first search start at 0.
      /// </summary>
      private int lastAssignedResourceIndex = -1;
      private object lockStartStop = new object();

      Random random = new Random();

      #endregion

      #region Constructor

      /// <summary>
      /// A repeaterCount above 15 is cut to 15, but no lower bound is applied. With zero or fewer
      /// repeaters no resources exist, so every session stays pending. maxActiveTestSessions is
      /// taken as given.
      /// </summary>
      public RtdTestDataProvider(int repeaterCount, int maxActiveTestSessions)
      {
         this.repeaterCount = repeaterCount;
         this.maxActiveTestSessions = maxActiveTestSessions;
         if (repeaterCount > MAX_REPEATER_COUNT)
            this.repeaterCount = MAX_REPEATER_COUNT;

      }

      #endregion Constructor

      #region Public Methods

      /// <summary>
      /// Returns at once. Resource creation, the first session fill and the timer start happen on a
      /// background thread, so messages may arrive after Start returns.
      /// </summary>
      public void Start()
      {
         Thread thread = new Thread(new ThreadStart(StartWorker));
         thread.IsBackground = true;
         thread.Start();
      }

      /// <summary>
      /// Holding lockStartStop keeps a concurrent Stop from running between the flag check and the
      /// timer start. The first SetSessionStates runs here before the timer is started, so it never
      /// overlaps a tick.
      /// </summary>
      private void StartWorker()
      {
         lock (lockStartStop)
         {
            if (isRunning == false && isStopped == false)
            {
               isRunning = true;

               CreateResources();
               SetSessionStates();

               testTimer.Interval = TEST_TIMER_INTERVAL_MS;
               testTimer.Elapsed += testTimer_Elapsed;
               // With AutoReset false the timer fires once, and testTimer_Elapsed restarts it
               // after its work. Ticks therefore never overlap, and the gap between them is at
               // least 300 ms.
               testTimer.AutoReset = false;
               testTimer.Start();
            }
         }
      }

      public void Stop()
      {
         lock (lockStartStop)
         {
            // The handler is detached and the timer disposed, so this instance cannot be started
            // again: a later StartWorker does nothing, as the timer is disposed.
            testTimer.Elapsed -= testTimer_Elapsed;
            testTimer.Stop();
            testTimer.Dispose();
            isRunning = false;
            isStopped = true;
         }
      }

      /// <summary>
      /// Builds a fixed grid of 8 resources (peers 1 to 4, slots 1 and 2, control channel on 1:1).
      /// It then announces a group call left pending with no repeater, blocks the calling thread
      /// for 5 s and ends the call. Dictionary.Add throws if any of these peer:slot keys is already
      /// in testResources.
      /// </summary>
      private void DoBusyQKickoutTest()
      {

         //create 8 resources
         for (int peerId = 1; peerId <= 4; peerId++)
         {
            for (int slot = 1; slot <= 2; slot++)
            {
               RtdResourceModel newResource = new RtdResourceModel();
               newResource.RepeaterPeerId = peerId;
               newResource.RepeaterSlot = slot;
               newResource.PeerMode = RepeaterStatus.RepeaterScan;
               if (peerId == 1 && slot == 1)
               {
                  newResource.IsControlChannel = true;
               }

               lock (testResources)
               {
                  testResources.Add(BuildResourceKey(newResource.RepeaterPeerId, newResource.RepeaterSlot), newResource);
               }

               BroadcastResourceAddedAsCyritra(newResource);
            }
         }

         RtdSessionModel session = new RtdSessionModel();
         session.StartDt = DateTime.Now;
         session.SessionId = new Tuuid();
         session.SessionType = ComEnum.CallRequestTypeEnum.GroupCall;
         session.SourceId = 1;
         session.TargetId = 10000;
         session.RepeaterPeerId = 0;
         session.RepeaterSlot = 0;
         session.SessionState = ComEnum.SessionStateEnum.Pending;
         session.ShutdownReason = ComEnum.SessionShutdownEnum.NormalEnd;
         BroadcastSessionAddedAsCyritra(session);
         Thread.Sleep(5000);

         session.SessionState = ComEnum.SessionStateEnum.IDLE;
         BroadcastSessionEndedAsCyritra(session);

      }

      /// <summary>
      /// Builds the same 8-resource grid as DoBusyQKickoutTest. A call allocated on 2:1 runs for 10
      /// s on the calling thread and then ends, after which a control-channel change from 1 to 2 is
      /// broadcast.
      /// </summary>
      private void DoCCRolloverTest()
      {

         //create 8 resources
         for (int peerId = 1; peerId <= 4; peerId++)
         {
            for (int slot = 1; slot <= 2; slot++)
            {
               RtdResourceModel newResource = new RtdResourceModel();
               newResource.RepeaterPeerId = peerId;
               newResource.RepeaterSlot = slot;
               newResource.PeerMode = RepeaterStatus.RepeaterScan;
               if (peerId == 1 && slot == 1)
               {
                  newResource.IsControlChannel = true;
               }

               lock (testResources)
               {
                  testResources.Add(BuildResourceKey(newResource.RepeaterPeerId, newResource.RepeaterSlot), newResource);
               }

               BroadcastResourceAddedAsCyritra(newResource);
            }
         }

         RtdSessionModel session = new RtdSessionModel();
         session.StartDt = DateTime.Now;
         session.SessionId = new Tuuid();
         session.SessionType = ComEnum.CallRequestTypeEnum.GroupCall;
         session.SourceId = 1;
         session.TargetId = 10000;
         session.RepeaterPeerId = 2;
         session.RepeaterSlot = 1;
         session.SessionState = ComEnum.SessionStateEnum.RepeaterAllocated;
         session.ShutdownReason = ComEnum.SessionShutdownEnum.NormalEnd;
         BroadcastSessionAddedAsCyritra(session);
         Thread.Sleep(10000);

         session.SessionState = ComEnum.SessionStateEnum.IDLE;
         BroadcastSessionEndedAsCyritra(session);

         Thread.Sleep(1);

         BroadcastCCChanged(1, 2);
      }

      /// <summary>
      /// Adds peer 1 slots 1 and 2, both flagged as control channel, and marks 1:1 as transmitting
      /// BSI. It announces an IDLE call on 1:1 with random ids, then clears the BSI flag after 5 s.
      /// The call is announced but never ended.
      /// </summary>
      private void DoBsiTest()
      {
         RtdResourceModel testResource = null;
         for (int slot = 1; slot < 3; slot++)
         {
            RtdResourceModel newResource = new RtdResourceModel();
            newResource.RepeaterPeerId = 1;
            newResource.RepeaterSlot = slot;
            newResource.PeerMode = RepeaterStatus.RepeaterScan;
            newResource.IsControlChannel = true;

            lock (testResources)
            {
               testResources.Add(BuildResourceKey(newResource.RepeaterPeerId, newResource.RepeaterSlot), newResource);
            }

            BroadcastResourceAddedAsCyritra(newResource);
            if (slot == 1)
            {
               testResource = newResource;
            }
         }

         testResource.IsBsiTransmitting = true;
         BroadcastResourceIsBsiTransmitting(testResource);

         RtdSessionModel session = new RtdSessionModel();
         session.StartDt = DateTime.Now;
         session.SessionId = new Tuuid();
         session.SessionType = ComEnum.CallRequestTypeEnum.GroupCall;
         session.SourceId = GenereateId();
         session.TargetId = GenereateId();
         session.RepeaterPeerId = 1;
         session.RepeaterSlot = 1;
         session.SessionState = ComEnum.SessionStateEnum.IDLE;
         session.ShutdownReason = ComEnum.SessionShutdownEnum.NormalEnd;
         BroadcastSessionAddedAsCyritra(session);
         Thread.Sleep(5000);

         testResource.IsBsiTransmitting = false;
         BroadcastResourceIsBsiTransmitting(testResource);
      }

      #endregion Public Methods

      #region Private Methods

      /// <summary>
      /// Creates two slots per peer for peers 1 to repeaterCount and announces each resource as it
      /// is added. For example, repeaterCount 3 gives keys 1:1 to 3:2: six resources, of which 1:1
      /// is the control channel and five can carry calls.
      /// </summary>
      private void CreateResources()
      {
         for (int peerId = 1; peerId <= repeaterCount; peerId++)
         {
            for (int slot = 1; slot <= 2; slot++)
            {
               RtdResourceModel newResource = new RtdResourceModel();
               newResource.RepeaterPeerId = peerId;
               newResource.RepeaterSlot = slot;
               newResource.PeerMode = RepeaterStatus.RepeaterScan;

               if (peerId == ccRepeaterPeerId && slot == 1)
               {
                  newResource.IsControlChannel = true;
               }

               lock (testResources)
               {
                  testResources.Add(BuildResourceKey(newResource.RepeaterPeerId, newResource.RepeaterSlot), newResource);
               }

               BroadcastResourceAddedAsCyritra(newResource);
            }
         }
      }

      /// <summary>
      /// Runs on a thread-pool thread. Key changes run before state changes, so a session ended in
      /// this tick may still get one last keyup or unkey.
      /// </summary>
      private void testTimer_Elapsed(object sender, ElapsedEventArgs e)
      {
         SendKeyChanges();
         SetSessionStates();
         testTimer.Start();
      }

      /// <summary>
      /// Works on a snapshot, so the lock is not held while handlers run. A new RtdTestSession has
      /// NextKeyChange at DateTime.MinValue and IsKeyUp false, so its first pass keys it up at
      /// once. Each toggle schedules the next one 1 to 4 s later.
      /// </summary>
      private void SendKeyChanges()
      {
         //loop through active sessions, see if any need key changes
         RtdTestSession[] sessionArray = null;
         lock (activeTestSessions)
         {
            sessionArray = activeTestSessions.Values.ToArray();
         }

         foreach (RtdTestSession session in sessionArray)
         {
            if (session.NextKeyChange <= DateTime.Now)
            {

               int KeyChangeSeconds = randomGen.Next(1, 5);

               if (session.IsKeyUp == true)
               {
                  session.IsKeyUp = false;
               }
               else
               {
                  session.IsKeyUp = true;
               }

               if (session.IsKeyUp == true)
               {
                  BroadcastSessionKeyup(session.Session);
               }
               else
               {
                  BroadcastSessionUnkey(session.Session);
               }

               session.NextKeyChange = DateTime.Now.AddSeconds(KeyChangeSeconds);
            }
         }
      }

      /// <summary>
      /// Runs three steps per call. It promotes pending sessions while free slots last, ends active
      /// sessions whose time is up and frees their slots, then creates sessions until active plus
      /// pending reaches maxActiveTestSessions.
      /// </summary>
      private void SetSessionStates()
      {
         //loop through pending, see if any can be moved to active

         RtdTestSession[] pendingSessions = null;
         lock (pendingTestSessions)
         {
            pendingSessions = pendingTestSessions.Values.ToArray();
         }

         foreach (RtdTestSession pendingSession in pendingSessions)
         {
            // A failed assignment means no free traffic slot remains, so later pending sessions
            // would fail too and the loop stops.
            if (!AssignNextAvailResource(pendingSession.Session))
            {
               break;
            }

            lock (pendingTestSessions)
            {
               pendingTestSessions.Remove(pendingSession.Session.SessionId);
            }

            lock (activeTestSessions)
            {
               activeTestSessions.Add(pendingSession.Session.SessionId, pendingSession);
            }

            // The state changes after the move, so the broadcast reports the slot that
            // AssignNextAvailResource just set.
            pendingSession.Session.SessionState = ComEnum.SessionStateEnum.RepeaterAllocated;
            BroadcastSessionChangedAsCyritra(pendingSession.Session);
         }

         //loop through active sessions, see which should be ended, then create new pending ones
         RtdTestSession[] activeSessions = null;
         lock (activeTestSessions)
         {
            activeSessions = activeTestSessions.Values.ToArray();
         }

         foreach (RtdTestSession activeSession in activeSessions)
         {
            // In-call time counts from StartDt, which is set at creation, so time spent pending
            // counts too. A session that waited longer than its in-call time ends on the first
            // tick after its promotion.
            if (activeSession.Session.StartDt.Add((activeSession as RtdTestSession).InCallTime) <= DateTime.Now)
            {
               activeSession.Session.SessionState = ComEnum.SessionStateEnum.IDLE;
               // With n shutdown reason names, Random.Next(0, n - 1) yields an index from 0 to n -
               // 2, which is cast to the enum; for example, n = 4 gives 0, 1 or 2.
               activeSession.Session.ShutdownReason =
                  (ComEnum.SessionShutdownEnum)random.Next(0, Enum.GetNames(typeof(ComEnum.SessionShutdownEnum)).Length - 1);
               lock (activeTestSessions)
               {
                  activeTestSessions.Remove(activeSession.Session.SessionId);
               }
               BroadcastSessionEndedAsCyritra(activeSession.Session);

               //update resource model to show no more session
               lock (testResources)
               {
                  // Freeing the slot here lets the refill step below, or the promotion step in the
                  // next tick, reuse it.
                  RtdResourceModel foundResource = null;
                  if (testResources.TryGetValue(BuildResourceKey(activeSession.Session.RepeaterPeerId, activeSession.Session.RepeaterSlot), out foundResource))
                  {
                     foundResource.SessionModel = null;
                  }
               }
            }
         }

         // Example: a quota of 15 with 10 active and 2 pending creates 3 sessions. When the tables
         // already hold the quota or more, nothing is created.
         if ((activeTestSessions.Count + pendingTestSessions.Count) <= maxActiveTestSessions)
         {
            int newSessionCount = maxActiveTestSessions - activeTestSessions.Count - pendingTestSessions.Count;
            if (newSessionCount > 0)
            {
               for (int i = 0; i < newSessionCount; i++)
               {
                  CreateTestSession();
               }
            }
         }
      }

      #region Broadcast

      /// <summary>
      /// This key format is shared by every table lookup; for example, peer 3 slot 2 gives "3:2".
      /// </summary>
      private string BuildResourceKey(int peerId, int slot)
      {
         return String.Format("{0}:{1}", peerId, slot);
      }

      /// <summary>
      /// Each Broadcast method copies the model's fields into a new Cyritra message and hands it to
      /// RtdMsgAvail subscribers synchronously on the caller's thread. A null model or no
      /// subscribers means nothing is sent.
      /// </summary>
      private void BroadcastResourceAddedAsCyritra(RtdResourceModel resource)
      {
         if (resource != null)
         {
            CyritraResourceAddedRtd resourceAdded = new CyritraResourceAddedRtd();
            resourceAdded.RepeaterId = resource.RepeaterPeerId;
            resourceAdded.RepeaterSlot = resource.RepeaterSlot;
            // The resource type is sent as the literal 0.
            resourceAdded.ResourceType = 0;
            resourceAdded.PeerMode = resource.PeerMode;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, resourceAdded);
         }
      }

      private void BroadcastResourceRemovedAsCyritra(RtdResourceModel resource)
      {
         if (resource != null)
         {
            CyritraResourceRemovedRtd resourceRemoved = new CyritraResourceRemovedRtd();
            resourceRemoved.RepeaterId = resource.RepeaterPeerId;
            resourceRemoved.RepeaterSlot = resource.RepeaterSlot;
            resourceRemoved.ResourceType = 0;
            resourceRemoved.PeerMode = resource.PeerMode;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, resourceRemoved);
         }
      }

      /// <summary>
      /// Control channels are sent as plain numbers; DoCCRolloverTest passes peer ids 1 and 2.
      /// </summary>
      private void BroadcastCCChanged(int oldCC, int newCC)
      {
         CyritraRtdControlChannelChange cc = new CyritraRtdControlChannelChange();
         cc.OldControlChannel = oldCC;
         cc.NewControlChannel = newCC;
         if (mRtdMsgAvail != null)
            mRtdMsgAvail(this, cc);
      }

      private void BroadcastResourceIsBsiTransmitting(RtdResourceModel resource)
      {
         if (resource != null)
         {
            CyritraBsiTransmitting bsiTransmitting = new CyritraBsiTransmitting();
            bsiTransmitting.RepeaterId = resource.RepeaterPeerId;
            bsiTransmitting.RepeaterSlot = resource.RepeaterSlot;
            bsiTransmitting.BsiTransmitting = resource.IsBsiTransmitting;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, bsiTransmitting);

         }
      }

      private void BroadcastSessionAddedAsCyritra(RtdSessionModel session)
      {
         if (session != null)
         {
            CyritraNewSessionRtd sessionAdd = new CyritraNewSessionRtd();
            sessionAdd.SessionId = session.SessionId;
            sessionAdd.SessionState = (int)session.SessionState;
            sessionAdd.SessionType = (int)session.SessionType;
            sessionAdd.SourceId = session.SourceId;
            sessionAdd.TargetId = session.TargetId;
            // Flags is narrowed to a byte for the message.
            sessionAdd.Flags = (byte)session.Flags;
            sessionAdd.Priority = session.Priority;
            sessionAdd.RepeaterId = session.RepeaterPeerId;
            sessionAdd.RepeaterSlot = session.RepeaterSlot;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, sessionAdd);
         }
      }

      /// <summary>
      /// Keyup and unkey messages carry the session's slot and source id, so listeners can tie the
      /// transmission to a call.
      /// </summary>
      private void BroadcastSessionKeyup(RtdSessionModel session)
      {
         if (session != null)
         {
            CyritraKeyupRtd keyup = new CyritraKeyupRtd();
            keyup.RepeaterId = session.RepeaterPeerId;
            keyup.RepeaterSlot = session.RepeaterSlot;
            keyup.SessionId = session.SessionId;
            keyup.SourceId = session.SourceId;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, keyup);
         }
      }

      private void BroadcastSessionUnkey(RtdSessionModel session)
      {
         if (session != null)
         {
            CyritraUnkeyRtd unkey = new CyritraUnkeyRtd();
            unkey.RepeaterId = session.RepeaterPeerId;
            unkey.RepeaterSlot = session.RepeaterSlot;
            unkey.SessionId = session.SessionId;
            unkey.SourceId = session.SourceId;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, unkey);
         }
      }

      /// <summary>
      /// Sent when a pending session is promoted; it carries the new state and slot but not the ids
      /// or priority.
      /// </summary>
      private void BroadcastSessionChangedAsCyritra(RtdSessionModel session)
      {
         if (session != null)
         {
            CyritraSessionStateChange stateChange = new CyritraSessionStateChange();
            stateChange.SessionId = session.SessionId;
            stateChange.SessionState = (int)session.SessionState;
            stateChange.Flags = (byte)session.Flags;
            stateChange.RepeaterId = session.RepeaterPeerId;
            stateChange.RepeaterSlot = session.RepeaterSlot;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, stateChange);
         }
      }

      /// <summary>
      /// Reports the shutdown reason as its integer value; SetSessionStates sets the reason just
      /// before calling this.
      /// </summary>
      private void BroadcastSessionEndedAsCyritra(RtdSessionModel session)
      {
         if (session != null)
         {
            CyritraEndSessionRtd sessionEnd = new CyritraEndSessionRtd();
            sessionEnd.SessionId = session.SessionId;
            sessionEnd.ShutdownReason = (int)session.ShutdownReason;
            sessionEnd.Flags = (byte)session.Flags;
            sessionEnd.RepeaterId = session.RepeaterPeerId;
            sessionEnd.RepeaterSlot = session.RepeaterSlot;
            if (mRtdMsgAvail != null)
               mRtdMsgAvail(this, sessionEnd);
         }
      }

      #endregion Broadcast

      #region Session Creation

      /// <summary>
      /// Random.Next excludes MAX_ID, so ids run from 1 to 49999, and repeats are possible.
      /// </summary>
      private int GenereateId()
      {
         return randomGen.Next(MIN_ID, MAX_ID);
      }

      /// <summary>
      /// Builds one group call with random ids, priority 2 to 7 and an in-call time of 5 to 24 s.
      /// The call is filed as active if a slot was found, or as pending if not, and is announced
      /// with its resulting state.
      /// </summary>
      private void CreateTestSession()
      {
         int inCallSeconds = randomGen.Next(MIN_INCALL_TIME_SEC, MAX_INCALL_TIME_SEC);
         TimeSpan inCallTime = new TimeSpan(0, 0, 0, inCallSeconds, 0);

         RtdSessionModel session = new RtdSessionModel();
         session.StartDt = DateTime.Now;
         session.SessionId = new Tuuid();
         session.SessionType = ComEnum.CallRequestTypeEnum.GroupCall;
         session.SourceId = GenereateId();
         session.TargetId = GenereateId();
         session.Priority = randomGen.Next(MIN_PRIORITY, MAX_PRIORITY);

         AssignNextAvailResource(session);

         RtdTestSession testSession = new RtdTestSession(inCallTime, session);

         // Success is read from RepeaterPeerId rather than from the assignment result; every
         // resource peer id from CreateResources is at least 1.
         if (session.RepeaterPeerId > 0)
         {
            session.SessionState = ComEnum.SessionStateEnum.RepeaterAllocated;
            lock (activeTestSessions)
            {
               activeTestSessions.Add(testSession.Session.SessionId, testSession);
            }
         }
         else
         {
            session.SessionState = ComEnum.SessionStateEnum.Pending;
            lock (pendingTestSessions)
            {
               pendingTestSessions.Add(testSession.Session.SessionId, testSession);
            }
         }

         BroadcastSessionAddedAsCyritra(session);
      }

      /// <summary>
      /// Round-robin search: it starts just after lastAssignedResourceIndex, scans to the end, then
      /// wraps to the start, taking the first slot that is not a control channel and has no
      /// session. With 4 resources and last index 1, it checks 2, 3, then 0, 1. It returns false
      /// with no change if no slot is free or the table is empty.
      /// </summary>
      private bool AssignNextAvailResource(RtdSessionModel session)
      {
         int startingIndex = lastAssignedResourceIndex + 1;
         RtdResourceModel UsableResource = null;

         RtdResourceModel[] resourceArray = null;
         lock (testResources)
         {
            resourceArray = testResources.Values.ToArray();
         }

         // Resets the start when the last index was the final element; for example, last index 3
         // of 4 resources gives start 4, which is reset to 0.
         if (startingIndex >= resourceArray.Length)
            startingIndex = 0;

         for (int r1 = startingIndex; r1 < resourceArray.Length; r1++)
         {
            RtdResourceModel loopResource = resourceArray[r1];
            if (loopResource.IsControlChannel == false && loopResource.SessionModel == null)
            {
               lastAssignedResourceIndex = r1;
               UsableResource = loopResource;
               loopResource.SessionModel = session;
               session.RepeaterPeerId = loopResource.RepeaterPeerId;
               session.RepeaterSlot = loopResource.RepeaterSlot;
               break;
            }
         }

         if (UsableResource == null)
         {
            for (int r2 = 0; r2 < startingIndex; r2++)
            {
               RtdResourceModel loopResource = resourceArray[r2];
               if (loopResource.IsControlChannel == false && loopResource.SessionModel == null)
               {
                  lastAssignedResourceIndex = r2;
                  UsableResource = loopResource;
                  loopResource.SessionModel = session;
                  session.RepeaterPeerId = loopResource.RepeaterPeerId;
                  session.RepeaterSlot = loopResource.RepeaterSlot;
                  break;
               }
            }
         }

         if (UsableResource == null)
            return false;

         return true;
      }

      #endregion Session Creation

      #endregion Private Methods

      #region Repeater Data Operations

      /// <summary>
      /// Reports the stored peer id and returns true on every call.
      /// </summary>
      public bool TryGetCCRepeaterPeerId(out int ccRepeaterPeerId)
      {
         ccRepeaterPeerId = this.ccRepeaterPeerId;
         return true;
      }

      /// <summary>
      /// The getter returns 1 whatever the field holds, and the setter keeps nothing.
      /// </summary>
      public int CCRepeaterPeerId
      {
         get { return 1; }
         set { }
      }

      public int CCRepeaterSlot
      {
         get { return 1; }
      }

      #endregion Repeater Data Operations
   }

   #region Test Session Container

   /// <summary>
   /// Pairs a session model with how long it stays active and with its simulated key state. Only
   /// the second constructor sets InCallTime; with the parameterless one it stays zero.
   /// </summary>
   public class RtdTestSession
   {
      public TimeSpan InCallTime = TimeSpan.Zero;
      public RtdSessionModel Session { get; set; }
      public bool IsKeyUp { get; set; }
      /// <summary>
      /// Starts at DateTime.MinValue, which SendKeyChanges treats as already due.
      /// </summary>
      public DateTime NextKeyChange { get; set; }

      public RtdTestSession()
      { }

      public RtdTestSession(TimeSpan inCallTime, RtdSessionModel session)
      {
         InCallTime = inCallTime;
         Session = session;
      }
   }

   #endregion
}
