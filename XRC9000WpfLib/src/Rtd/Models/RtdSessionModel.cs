/*
 * Holds one real-time data session: its id, source and target, repeater peer and slot, call type
 * and priority, start and end times, state and shutdown reason. IsEmergency and IsVoiceCall are
 * worked out from SessionType on each read. ShutdownDescription falls back to the shutdown
 * reason's Description() text until a description is set. LogCallEvent appends an
 * RtdCallEventModel built from this session to an in-memory list that CallEventLog exposes.
 */
using System;
using System.Collections.Generic;
using SytaDor;
using SytaDor.Util.ComEnum;

namespace XRC9000WpfLib.Rtd.Models
{
    public class RtdSessionModel
    {
        ///////////////////////////////////////////////////////////////////////
        #region PROPERTIES
        ///////////////////////////////////////////////////////////////////////

        public Tuuid SessionId
        {
            get;
            set;
        }
        public int SourceId
        {
            get;
            set;
        }
        public int TargetId
        {
            get;
            set;
        }
        public int RepeaterPeerId
        {
            get;
            set;
        }
        public int RepeaterSlot
        {
            get;
            set;
        }
        public bool IsControlChannel
        {
            get;
            set;
        }

        public CallRequestTypeEnum SessionType
        {
            get;
            set;
        }
        public int Priority
        {
            get;
            set;
        }
        public DateTime StartDt
        {
            get;
            set;
        }
        public DateTime EndDt
        {
            get;
            set;
        }
        public SessionStateEnum SessionState
        {
            get;
            set;
        }

        public SessionShutdownEnum ShutdownReason
        {
            get;
            set;
        }
        ///////////////////////////////////////////////////////////////////////
        #endregion PROPERTIES
        ///////////////////////////////////////////////////////////////////////

        public string SessionDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Starts empty so the getter falls back to the reason text. Setting null makes the getter
        /// throw, because Equals is called on the stored value; set string.Empty to bring the
        /// fallback back.
        /// </summary>
        private string shutdownDescription = string.Empty;
        /// <summary>
        /// If this value has not been explicitly set, it returns the text description of the SessionShutdownReason.
        /// Otherwise, it returns the explicitly set shutdown description.
        /// </summary>
        public string ShutdownDescription
        {
            get
            {
                string retString = shutdownDescription;
                // Example: with nothing set, the getter returns ShutdownReason.Description().
                // After a non-empty text is set, that text is returned even if ShutdownReason
                // changes later.
                if (retString.Equals(string.Empty))
                {
                    retString = ShutdownReason.Description();
                }
                return retString;
            }
            set
            {
                shutdownDescription = value;
            }
        }

        public bool IsEmergency
        {
            get
            {
                // Five call types count as emergency. PRIORITY_CALL is one of them and is also
                // counted as a voice call by IsVoiceCall.
                bool isEmergency = false;

                if (SessionType == CallRequestTypeEnum.PRIORITY_CALL) 
                    isEmergency = true;
                if (SessionType == CallRequestTypeEnum.EmergencyCall) 
                    isEmergency = true;
                if (SessionType == CallRequestTypeEnum.MAYDAY_CALL) 
                    isEmergency = true;
                if (SessionType == CallRequestTypeEnum.EMERGENCY_TALKGROUP_CALL) 
                    isEmergency = true;
                if (SessionType == CallRequestTypeEnum.EMERGENCY_MULTISITE_CALL) 
                    isEmergency = true;
                
                return isEmergency;
            }
        }

        /// <summary>
        /// Any call type not listed here, such as EmergencyCall, reads as non-voice.
        /// </summary>
        public bool IsVoiceCall
        {
            get
            {
                // Seven call types count as voice calls. Every other value returns false,
                // including each emergency type except PRIORITY_CALL.
                bool isVoiceCall = false;

                if (SessionType == CallRequestTypeEnum.PrivateCall) 
                    isVoiceCall = true;
                if (SessionType == CallRequestTypeEnum.GroupCall) 
                    isVoiceCall = true;
                if (SessionType == CallRequestTypeEnum.MULTICHANNEL_CALL) 
                    isVoiceCall = true;
                if (SessionType == CallRequestTypeEnum.FORWARDED_MULTICHANNEL_CALL) 
                    isVoiceCall = true;
                if (SessionType == CallRequestTypeEnum.PRIORITY_CALL)
                    isVoiceCall = true;
                if (SessionType == CallRequestTypeEnum.MULTISITE_CALL) 
                    isVoiceCall = true;
                if (SessionType == CallRequestTypeEnum.MULTISITE_FORWARDED_CALL) 
                    isVoiceCall = true;

                return isVoiceCall;
            }
        }

        ///////////////////////////////////////////////////////////////////////
        #region CALL EVENT LOG
        ///////////////////////////////////////////////////////////////////////
        private List<RtdCallEventModel> CallEvents = new List<RtdCallEventModel>();

        /// <summary>
        /// Returns the live list rather than a copy, so callers can add or remove entries and will
        /// see later LogCallEvent additions.
        /// </summary>
        public List<RtdCallEventModel> CallEventLog
        {
            get
            {
                return CallEvents;
            }
        }

        public void LogCallEvent()
        {
            // Nothing in this class removes entries, so the log grows by one entry per call, in
            // call order.
            RtdCallEventModel newEvent = new RtdCallEventModel(this);
            CallEvents.Add(newEvent);
        }
        ///////////////////////////////////////////////////////////////////////
        #endregion CALL EVENT LOG
        ///////////////////////////////////////////////////////////////////////


        public int Flags
        {
            get;
            set;
        }
    }
}
