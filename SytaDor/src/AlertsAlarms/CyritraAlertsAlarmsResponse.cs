/*
 * Message with op code 0x9C carrying the controller's faults in one container and a list of
 * repeater alarms, both created empty so neither starts null.
 */
using System.Collections.Generic;

namespace SytaDor.AlertsAlarms
{
    public class CyritraAlertsAlarmsResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x9C;

        public override int OpCode { get { return OP_CODE; } }

        public MelderiaAlarmsAlertsContainer ControllerFaults = new MelderiaAlarmsAlertsContainer();
        public List<MelderiaRepeaterAlarm> RepeaterAlarms = new List<MelderiaRepeaterAlarm>();

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
