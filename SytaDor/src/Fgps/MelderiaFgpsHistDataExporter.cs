using System;
using System.IO;
using System.Threading;

namespace SytaDor.Fgps
{
    /// <summary>
    /// Writes a decoded history file in some file format.
    /// </summary>
    public abstract class MelderiaFgpsHistDataExporter
    {
        /// <summary>
        /// Raised after each superframe written; Progress and Max count superframes.
        /// </summary>
        public event EventHandler<HistoricalDataFileProgressEventArgs> ExportProgress;

        /// <summary>
        /// The file extension with its dot, e.g. ".csv".
        /// </summary>
        public abstract string DefaultExtension { get; }

        public abstract string DefaultFileDescription { get; }

        /// <summary>
        /// Writes the file to output, which stays open. Returns false when cancelled.
        /// </summary>
        public abstract bool Export(MelderiaFgpsHistDataFile dataFile, Stream output, CancellationToken ct);

        protected void RaiseExportProgress(long progress, long max)
        {
            EventHandler<HistoricalDataFileProgressEventArgs> handler = ExportProgress;
            if (handler != null)
            {
                handler(this, new HistoricalDataFileProgressEventArgs(progress, max));
            }
        }
    }
}
