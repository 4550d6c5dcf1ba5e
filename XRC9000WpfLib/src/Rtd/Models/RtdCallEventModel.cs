/*
 * Records one call event as a copy of an RtdSessionModel, stamped with the local time it was
 * built. Read-only properties turn the copied values into display text, using localized resource
 * masks and the enums' Description() helper, on every read.
 */
using System;
using System.ComponentModel;

using SytaDor.Util.ComEnum;

using XRC9000WpfLib.Localization;

namespace XRC9000WpfLib.Rtd.Models {
    public class RtdCallEventModel : INotifyPropertyChanged {
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public DateTime TimeStamp { get; set; }

        public int SourceId { get; set; }

        public int TargetId { get; set; }

        public int RepeaterPeerId { get; set; }

        public int RepeaterSlot { get; set; }
        public string RepeaterPeerSlotString {
            // Fills the peer/slot mask with RepeaterPeerId and RepeaterSlot; for a control
            // channel, that text is placed inside the control-channel mask.
            get {
                string psString = string.Empty;
                string ps = string.Format(ProjResourceMgrFact.GetString("@ResourcePeerSlotMask"), RepeaterPeerId, RepeaterSlot);
                if (IsControlChannel) {
                    psString = string.Format(ProjResourceMgrFact.GetString("@ControlChannelPeerSlotMask"), ps);
                } else {
                    psString = ps;
                }
                return psString;
            }
        }

        public bool IsControlChannel { get; set; }

        public CallRequestTypeEnum SessionType { get; set; }
        public string SessionTypeDescription {
            get {
                return SessionType.Description();
            }
        }

        public string SessionDescription { get; set; }

        public SessionStateEnum SessionState { get; set; }
        public string SessionStateDescription {
            get {
                return SessionState.Description();
            }
        }

        #endregion


        /// <summary>
        /// A null session leaves every property at its default, e.g. ids 0, TimeStamp
        /// DateTime.MinValue, SessionDescription null.
        /// </summary>
        public RtdCallEventModel(RtdSessionModel sessionModel) {
            if (Equals(sessionModel, null) == false) {
                TimeStamp = DateTime.Now;
                SourceId = sessionModel.SourceId;
                TargetId = sessionModel.TargetId;
                RepeaterPeerId = sessionModel.RepeaterPeerId;
                RepeaterSlot = sessionModel.RepeaterSlot;
                IsControlChannel = sessionModel.IsControlChannel;
                SessionType = sessionModel.SessionType;
                // A null or empty description becomes the localized not-available text; a
                // whitespace-only description is kept unchanged.
                if (sessionModel.SessionDescription == null || sessionModel.SessionDescription.Equals(string.Empty)) {
                    SessionDescription = ProjResourceMgrFact.GetString("@RtdDataNotAvailable");
                } else {
                    SessionDescription = sessionModel.SessionDescription;
                }
                SessionState = sessionModel.SessionState;
            }
        }
    }
}
