/*
 * Mirrors one RtdSessionModel into WPF dependency properties for binding. Each non-null model
 * comes in through the SessionModel setter, which stores it and, unless the row is paused, copies
 * its fields in ShowSessionModel. The IPauseable switch holds that copy back until the row is
 * unpaused. BucketState and CallEventLog read the stored model directly, so they follow new data
 * even while the shown values stay frozen. RunTime is the only derived value: it runs from start
 * to end when the model's end is after its start, and otherwise from start to now, which
 * CalculateRunTime recomputes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SytaDor;
using SytaDor.Util.ComEnum;
using XRC9000WpfLib.Rtd.Models;
using XRC9000WpfLib.Util;

namespace XRC9000WpfLib.Rtd.ViewModels
{
    /// <summary>
    /// View model for one call session row, copied from its session model. While paused it keeps
    /// the values it shows and takes up the latest model when unpaused. It must be created and
    /// written on the thread that owns it.
    /// </summary>
    public class RtdSessionViewModel : DependencyObject, IPauseable
    {
        /// <summary>
        /// Each default below is what a row shows until the first model is copied in: for example,
        /// the SessionState starts at IDLE and the ids start at 0.
        /// </summary>
        public static readonly DependencyProperty SessionIdProperty =
            DependencyProperty.Register("SessionId",
                                        typeof(Tuuid),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty SessionTypeProperty =
            DependencyProperty.Register("SessionType",
                                        typeof(CallRequestTypeEnum),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(default(CallRequestTypeEnum)));

        public static readonly DependencyProperty SessionStateProperty =
            DependencyProperty.Register("SessionState",
                                        typeof(SessionStateEnum),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(SessionStateEnum.IDLE));

        public static readonly DependencyProperty SourceIdProperty =
            DependencyProperty.Register("SourceId",
                                        typeof(int),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty TargetIdProperty =
            DependencyProperty.Register("TargetId",
                                        typeof(int),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty RepeaterPeerIdProperty =
            DependencyProperty.Register("RepeaterPeerId",
                                        typeof(int),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty RepeaterSlotProperty =
            DependencyProperty.Register("RepeaterSlot",
                                        typeof(int),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty PriorityProperty =
            DependencyProperty.Register("Priority",
                                        typeof(int),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty IsEmergencyProperty =
            DependencyProperty.Register("IsEmergency",
                                        typeof(bool),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsVoiceCallProperty =
            DependencyProperty.Register("IsVoiceCall",
                                        typeof(bool),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsControlChannelProperty =
            DependencyProperty.Register("IsControlChannel",
                                        typeof(bool),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(false));

        /// <summary>
        /// Until a model is shown, StartDt stays DateTime.MinValue, so a CalculateRunTime call
        /// before then measures from that value.
        /// </summary>
        public static readonly DependencyProperty StartDtProperty =
            DependencyProperty.Register("StartDt",
                                        typeof(DateTime),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(DateTime.MinValue));

        /// <summary>
        /// Time since StartDt in whole seconds, as of the last CalculateRunTime.
        /// </summary>
        public static readonly DependencyProperty RunTimeProperty =
            DependencyProperty.Register("RunTime",
                                        typeof(TimeSpan),
                                        typeof(RtdSessionViewModel),
                                        new UIPropertyMetadata(TimeSpan.Zero));

        /// <summary>
        /// The latest model set, shown or not.
        /// </summary>
        private RtdSessionModel sessionModel;
        /// <summary>
        /// Set only through the explicit IPauseable.IsPaused. While it is true, new models are
        /// stored but not copied, and CalculateRunTime leaves RunTime alone.
        /// </summary>
        private bool isPaused;

        /// <summary>
        /// Copies the model's values unless paused; a null model is ignored.
        /// </summary>
        public RtdSessionModel SessionModel
        {
            set
            {
                // A null value is dropped, so the last real model stays both stored and shown.
                if (value != null)
                {
                    // Stored even while paused, so unpausing and BucketState work from the newest
                    // data.
                    sessionModel = value;
                    if (!isPaused)
                    {
                        ShowSessionModel();
                    }
                }
            }
        }

        /// <summary>
        /// Read from the latest model even while paused, so the session is placed in the right list.
        /// Ended sessions go to History. A session still waiting (Pending, or Alerting, which the
        /// coupler reports in place of Pending) with no repeater yet goes to Pending. All others,
        /// including a waiting session that a repeater has taken, are Active.
        /// </summary>
        public BucketStateEnum BucketState
        {
            get
            {
                // Stays Unset only when no model has arrived yet.
                BucketStateEnum bucketState = BucketStateEnum.Unset;
                if (sessionModel != null)
                {
                    // Ended is tested first, so an ended session goes to History whatever its
                    // repeater, for example Ended with peer 12.
                    if (sessionModel.SessionState == SessionStateEnum.Ended)
                    {
                        bucketState = BucketStateEnum.History;
                    }
                    else if ((sessionModel.SessionState == SessionStateEnum.Pending ||
                              sessionModel.SessionState == SessionStateEnum.Alerting) &&
                             sessionModel.RepeaterPeerId <= 0)
                    {
                        // For example, Alerting with RepeaterPeerId 0 lands here, while the same
                        // session with peer 12 falls through to Active. A negative peer ID also
                        // counts as no repeater.
                        bucketState = BucketStateEnum.Pending;
                    }
                    else
                    {
                        // Also reached by any state other than Ended, Pending or Alerting,
                        // whatever the peer.
                        bucketState = BucketStateEnum.Active;
                    }
                }
                return bucketState;
            }
        }

        /// <summary>
        /// Because this is an explicit implementation, IsPaused can be reached only through an
        /// IPauseable reference, not on the class itself.
        /// </summary>
        bool IPauseable.IsPaused
        {
            get
            {
                return isPaused;
            }
            set
            {
                // Setting the current value does nothing, so repeated unpause calls do not copy
                // the model again.
                if (isPaused != value)
                {
                    isPaused = value;
                    // On unpause the newest stored model is copied in one go; if no model has
                    // arrived yet, the row keeps its defaults.
                    if (!isPaused && sessionModel != null)
                    {
                        ShowSessionModel();
                    }
                }
            }
        }

        /// <summary>
        /// The call events the coupler logged for this session, for the details view.
        /// </summary>
        internal List<RtdCallEventModel> CallEventLog
        {
            get
            {
                // Null until a model has been set.
                List<RtdCallEventModel> callEventLog = null;
                if (sessionModel != null)
                {
                    // The model's list is handed over as it is; the history details view makes an
                    // array copy before binding it.
                    callEventLog = sessionModel.CallEventLog;
                }
                return callEventLog;
            }
        }

        /// <summary>
        /// The wrappers below only call GetValue and SetValue. WPF bindings and XAML set the
        /// registered properties directly, so any code added to a wrapper would be skipped by them.
        /// </summary>
        public Tuuid SessionId
        {
            get
            {
                return (Tuuid)GetValue(SessionIdProperty);
            }
            set
            {
                SetValue(SessionIdProperty, value);
            }
        }

        public CallRequestTypeEnum SessionType
        {
            get
            {
                return (CallRequestTypeEnum)GetValue(SessionTypeProperty);
            }
            set
            {
                SetValue(SessionTypeProperty, value);
            }
        }

        public SessionStateEnum SessionState
        {
            get
            {
                return (SessionStateEnum)GetValue(SessionStateProperty);
            }
            set
            {
                SetValue(SessionStateProperty, value);
            }
        }

        public int SourceId
        {
            get
            {
                return (int)GetValue(SourceIdProperty);
            }
            set
            {
                SetValue(SourceIdProperty, value);
            }
        }

        public int TargetId
        {
            get
            {
                return (int)GetValue(TargetIdProperty);
            }
            set
            {
                SetValue(TargetIdProperty, value);
            }
        }

        public int RepeaterPeerId
        {
            get
            {
                return (int)GetValue(RepeaterPeerIdProperty);
            }
            set
            {
                SetValue(RepeaterPeerIdProperty, value);
            }
        }

        public int RepeaterSlot
        {
            get
            {
                return (int)GetValue(RepeaterSlotProperty);
            }
            set
            {
                SetValue(RepeaterSlotProperty, value);
            }
        }

        public int Priority
        {
            get
            {
                return (int)GetValue(PriorityProperty);
            }
            set
            {
                SetValue(PriorityProperty, value);
            }
        }

        public bool IsEmergency
        {
            get
            {
                return (bool)GetValue(IsEmergencyProperty);
            }
            set
            {
                SetValue(IsEmergencyProperty, value);
            }
        }

        public bool IsVoiceCall
        {
            get
            {
                return (bool)GetValue(IsVoiceCallProperty);
            }
            set
            {
                SetValue(IsVoiceCallProperty, value);
            }
        }

        public bool IsControlChannel
        {
            get
            {
                return (bool)GetValue(IsControlChannelProperty);
            }
            set
            {
                SetValue(IsControlChannelProperty, value);
            }
        }

        public DateTime StartDt
        {
            get
            {
                return (DateTime)GetValue(StartDtProperty);
            }
            set
            {
                SetValue(StartDtProperty, value);
            }
        }

        public TimeSpan RunTime
        {
            get
            {
                return (TimeSpan)GetValue(RunTimeProperty);
            }
            set
            {
                SetValue(RunTimeProperty, value);
            }
        }

        /// <summary>
        /// Sets RunTime from StartDt to now; a paused row keeps its time.
        /// </summary>
        public void CalculateRunTime()
        {
            // A paused row keeps whatever RunTime it had.
            if (!isPaused)
            {
                // DateTime subtraction ignores DateTimeKind, so StartDt has to be a local time to
                // match DateTime.Now.
                TimeSpan runTime = DateTime.Now - StartDt;
                // Only whole seconds are kept: 75.9 s elapsed floors to 75 s, shown as 00:01:15.
                RunTime = TimeSpan.FromSeconds(Math.Floor(runTime.TotalSeconds));
            }
        }

        /// <summary>
        /// Needs a non-null sessionModel; both callers check for that before calling.
        /// </summary>
        private void ShowSessionModel()
        {
            // Each SetValue raises its own change notification, so bindings see the fields update
            // one after another.
            SessionId = sessionModel.SessionId;
            SessionType = sessionModel.SessionType;
            SessionState = sessionModel.SessionState;
            SourceId = sessionModel.SourceId;
            TargetId = sessionModel.TargetId;
            RepeaterPeerId = sessionModel.RepeaterPeerId;
            RepeaterSlot = sessionModel.RepeaterSlot;
            Priority = sessionModel.Priority;
            IsEmergency = sessionModel.IsEmergency;
            IsVoiceCall = sessionModel.IsVoiceCall;
            IsControlChannel = sessionModel.IsControlChannel;
            // StartDt must be copied before the run-time step, because CalculateRunTime reads the
            // StartDt dependency property, not the model.
            StartDt = sessionModel.StartDt;
            // An ended session shows the time from its start to its end.
            if (sessionModel.EndDt > sessionModel.StartDt)
            {
                // For example, a start of 10:00:00 and an end of 10:02:30.7 give 150.7 s, floored
                // to 150 s and shown as 00:02:30.
                TimeSpan runTime = sessionModel.EndDt - sessionModel.StartDt;
                RunTime = TimeSpan.FromSeconds(Math.Floor(runTime.TotalSeconds));
            }
            else
            {
                // Any EndDt not later than StartDt lands here, and the time runs from StartDt to
                // now. The pause check inside passes, because this method runs only while the row
                // is not paused.
                CalculateRunTime();
            }
        }
    }
}
