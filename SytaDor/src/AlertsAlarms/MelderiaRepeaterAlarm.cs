using System;
namespace SytaDor.AlertsAlarms
{
    /// <summary>
    /// Used to hold a container for alarms that belong to a single repeater
    /// </summary>
    public class MelderiaRepeaterAlarm : IComparable
    {
        /// <summary>
        /// Repeater the alarms belong to
        /// </summary>
        public Int64 RepeaterId;

        /// <summary>
        /// Container for Local or site wide alarms
        /// </summary>
        public MelderiaAlarmsAlertsContainer RepeaterAlarms = new MelderiaAlarmsAlertsContainer();

        /// <summary>
        /// returns the count of flags that are set for this MelderiaRepeaterAlarm
        /// </summary>
        ///<returns>A count of the flags that are currently set</returns> 
        public int AlarmCount
        {
            // Count of flags set in the container, not the number of repeaters or events.
            get { return RepeaterAlarms.FlagCount; }
        }

        /// <summary>
        /// Compares MelderiaRepeaterAlarm.  This function will return -1 if the object passed is not MelderiaRepeaterAlarm.
        /// </summary>
        /// <param name="obj">MelderiaRepeaterAlarm to compare against</param>
        /// <returns>value indicating result of comparison</returns>
        public int CompareTo( object obj )
        {

            // Anything that is not an MelderiaRepeaterAlarm, including null, sorts before this one.
            int result = -1;
            MelderiaRepeaterAlarm other = obj as MelderiaRepeaterAlarm;
            if ( other != null )
            {
                // Ordering is by repeater id only, so two containers with the same id compare as
                // equal whatever alarms they hold.
                result = RepeaterId.CompareTo( other.RepeaterId );
            }
            return result;
        }
    }
}
