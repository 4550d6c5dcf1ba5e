/*
 * Pairs an alarm code with its string form, its description and a repeater ID; the two-argument
 * constructor derives string and description from the code through extension methods.
 */
namespace SytaDor.AlertsAlarms {
    public class NamedRepeaterAlarm {
        public int AlarmCode { get; set; }
        public string AlarmCodeStr { get; set; }
        public string AlarmName { get; set; }
        public long RepeaterId { get; set; }

        public NamedRepeaterAlarm() { }

        public NamedRepeaterAlarm(int alarmIndex, long repeaterId) {
            AlarmCode = alarmIndex;
            AlarmCodeStr = alarmIndex.AlarmCodeStr();
            AlarmName = alarmIndex.Description();
            RepeaterId = repeaterId;
        }
    }
}
