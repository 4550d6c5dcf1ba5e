// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using SytaDor.AlertsAlarms;
using SytaDor.smtp;

namespace ControllerStandIn
{
    public partial class ControllerState
    {
        /// <summary>
        /// Who is e-mailed of which controller fault, as the program stores it.
        /// </summary>
        public List<MelderiaFaultNotificationGroup> FaultNotifications { get; set; } = new List<MelderiaFaultNotificationGroup>();

        /// <summary>
        /// The mail server the notifications would go through, as the program stores it. The
        /// stand-in sends no mail.
        /// </summary>
        public MelderiaSmtpSettings SmtpSettings { get; set; } = new MelderiaSmtpSettings();

        /// <summary>
        /// A site with something to show: the control channel lost and a repeater alarm detected,
        /// repeater 1 with a transmitter and a fan alarm, repeater 2 with a temperature alarm.
        /// </summary>
        public void SetSampleAlertsAlarms()
        {
            ControllerFaults = new MelderiaAlarmsAlertsContainer();
            ControllerFaults.SetFlag((int)ControllerAlert.ControlChannelLost, true);
            ControllerFaults.SetFlag((int)ControllerAlert.RepeaterAlarmDetected, true);
            MelderiaRepeaterAlarm first = new MelderiaRepeaterAlarm { RepeaterId = 1 };
            first.RepeaterAlarms.SetFlag((int)RepeaterAlarm.TransmitterAlarm, true);
            first.RepeaterAlarms.SetFlag((int)RepeaterAlarm.FanAlarm, true);
            MelderiaRepeaterAlarm second = new MelderiaRepeaterAlarm { RepeaterId = 2 };
            second.RepeaterAlarms.SetFlag((int)RepeaterAlarm.TempAlarm, true);
            RepeaterAlarms = new List<MelderiaRepeaterAlarm> { first, second };
        }
    }
}
