using System;
using SytaDor.AlertsAlarms;
using SytaDor.rtd;

namespace XRC9000WpfLib.Rtd.Models
{
    /// <summary>
    /// Model class for a resource (Repeater) 
    /// </summary>
    public class RtdResourceModel
    {
        #region Public Members

        /// <summary>
        /// Peer id of the repeater
        /// </summary>
        public Int32 RepeaterPeerId { get; set; }
        /// <summary>
        /// Slot number of the resource in the dispatch console
        /// </summary>
        public Int32 RepeaterSlot { get; set; }
        /// <summary>
        /// Is a control channel
        /// </summary>
        public Boolean IsControlChannel { get; set; }
        /// <summary>
        /// Interference detection on the resource
        /// </summary>
        public Boolean IsInterferenceDetected { get; set; }
        /// <summary>
        /// Is BSI Transmitting
        /// </summary>
        public Boolean IsBsiTransmitting { get; set; }
        /// <summary>
        /// IsSync
        /// </summary>
        public Boolean IsLocked { get; set; }
        /// <summary>
        /// Peer mode of the system i.e Analog, Enhanced or Trunked
        /// </summary>
        public RepeaterStatus PeerMode { get; set; }
        /// <summary>
        /// Session Model for this resource. 
        /// </summary>
        public RtdSessionModel SessionModel { get; set; }
        /// <summary>
        /// Alert and Alarm Container for the resource
        /// </summary>
        public MelderiaAlarmsAlertsContainer AlertsAlarms  { get { return alertsAlarms; } }
        #endregion

        #region Private Members
        /// <summary>
        /// Created once per model and exposed read-only, so bindings to this container stay valid
        /// for the model's lifetime.
        /// </summary>
        private MelderiaAlarmsAlertsContainer alertsAlarms = new MelderiaAlarmsAlertsContainer();
        #endregion
    }
}
