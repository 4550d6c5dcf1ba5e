using System.IO.Compression;

using Trident;

namespace SytaDor.FileXfer.Ota
{
    /// <summary>
    /// Miraculously, this is EH firmware
    /// </summary>
    public class ObFirmwareFileMatrixEnhanced : ObFirmwareFileEnhanced
    {
        /// <summary>
        /// Defines how the radio will interpret the data file sent to it - it should not
        /// change...
        /// </summary>
        public const int FILE_TYPE = 0x0A;  // 10

        /// <summary>
        /// Uh, returns the constant defined above... there is little difference between
        /// the EH2 and the EH specializations here
        /// </summary>
        public override int FileType
        {
            get { return FILE_TYPE; }
        }
    }
}
