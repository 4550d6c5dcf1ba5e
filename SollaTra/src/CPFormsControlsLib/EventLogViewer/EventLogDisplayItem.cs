using System;
using System.Globalization;
using CPFormsControlsLib.General;

namespace CPFormsControlsLib.EventLogViewer
{
    /// <summary>
    /// One row of an event log viewer.
    /// </summary>
    public class EventLogDisplayItem
    {
        public EventLogDisplayItem(DateTime time, string eventType, string details)
        {
            Time = time;
            EventType = eventType;
            Details = details;
        }

        public DateTime Time { get; private set; }

        public string EventType { get; private set; }

        public string Details { get; private set; }

        /// <summary>
        /// The row as the viewers list and export it: time, event type, details.
        /// </summary>
        public string[] ToTexts()
        {
            return new[] { Time.ToString(CsvFile.DATE_FORMAT, CultureInfo.InvariantCulture), EventType, Details };
        }
    }
}
