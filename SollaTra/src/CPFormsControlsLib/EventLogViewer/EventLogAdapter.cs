using System.Collections.Generic;
using System.ComponentModel;

namespace CPFormsControlsLib.EventLogViewer
{
    /// <summary>
    /// Turns a downloaded event log file into display rows. A subclass reads its own file format
    /// in DoDataConversion and reports its progress with RaiseIndexingEvent.
    /// </summary>
    public abstract class EventLogAdapter
    {
        protected volatile bool isWorking;

        /// <summary>
        /// The percentage of the file converted so far.
        /// </summary>
        public event ProgressChangedEventHandler IndexingProgress;

        /// <summary>
        /// The rows of the file; isFileError is true when the file could not be read, and the rows
        /// read before that are returned.
        /// </summary>
        public List<EventLogDisplayItem> ConvertData(string filePath, out bool isFileError)
        {
            isWorking = true;
            List<EventLogDisplayItem> items = DoDataConversion(filePath, out isFileError);
            isWorking = false;
            return items;
        }

        protected abstract List<EventLogDisplayItem> DoDataConversion(string filePath, out bool isFileError);

        protected void RaiseIndexingEvent(int currentIndex, int count)
        {
            ProgressChangedEventHandler handler = IndexingProgress;
            if (handler != null)
            {
                int percentage = count > 0 ? currentIndex * 100 / count : 100;
                handler(this, new ProgressChangedEventArgs(percentage, null));
            }
        }
    }
}
