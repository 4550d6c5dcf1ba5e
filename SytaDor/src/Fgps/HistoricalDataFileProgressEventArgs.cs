using System;

namespace SytaDor.Fgps
{
    /// <summary>
    /// How far decoding (bytes) or exporting (superframes) of a history file has come.
    /// </summary>
    public class HistoricalDataFileProgressEventArgs : EventArgs
    {
        public HistoricalDataFileProgressEventArgs(long progress, long max)
        {
            Progress = progress;
            Max = max;
        }

        public long Progress { get; private set; }
        public long Max { get; private set; }
    }
}
