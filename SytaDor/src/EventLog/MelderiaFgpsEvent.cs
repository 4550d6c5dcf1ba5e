using System;
using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    /// <summary>
    /// FGPS Event 
    /// </summary>
    public class MelderiaFgpsEvent : MelderiaEvent
    {
        public const int EV_TYPE = 40;
        /// <summary>
        /// Starts at the enum's zero value.
        /// </summary>
        public FgpsEventReason reason = new FgpsEventReason();

        public MelderiaFgpsEvent() : base() { }

        public int SuId { get; set; }

        #region MelderiaEvent Members
        /// <summary>
        /// Details property
        /// </summary>
        public override string Details
        {
            get
            {
                // reads like - "FGPS configuration corruption at SUID 34"; Overflow - "FGPS configuration overflow at SUID 34"
                return string.Format(Translator.Lang.GetString("@MelderiaFgpsEvent_Reason"), SuId.ToString(), reason.Description());
            }
        }

        /// <summary>
        /// EncodeBody method
        /// </summary>
        /// <param name="os"></param>
        public override void EncodeBody(Stream os)
        {
            // The reason byte comes first, then the 24-bit SuId. DecodeBody reads them in the same
            // order, so the two must change together. SuId must lie in 0 to 16777215.
            os.WriteByte((byte)reason);
            ByteShift.PutUint24InBuf(SuId, os);
        }

        /// <summary>
        /// DecodeBody method
        /// </summary>
        /// <param name="ios"></param>
        public override void DecodeBody(Stream ios)
        {
            int eventByte = ios.ReadByte();
            // ReadByte returns -1 at end of stream, which maps to Unknown. Byte values with no
            // enum member are still cast unchanged.
            if (eventByte > -1)
            {
                reason = (FgpsEventReason)eventByte;
            }
            else
            {
                // if no reason byte could be read, default to the unknown reason
                reason = FgpsEventReason.Unknown;
            }
            // SuId is read even when the reason byte was missing.
            SuId = ByteShift.GetUint24FromBuf(ios);
        }

        /// <summary>
        /// EventType property
        /// </summary>
        public override int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }

        /// <summary>
        /// Title property
        /// </summary>
        public override string Title
        {
            get
            {
                return Translator.Lang.GetString("@MelderiaFgpsEvent_Title");
            }
        }
        #endregion
    }

    /// <summary>
    /// A convenience class that provides helper methods for Fgps enumerations
    /// </summary>
    public static class FgpsReasonExtension
    {
        /// <summary>
        /// Helper method that translates the given Fgps Event Reason enumration
        /// into a human-readable String.
        /// </summary>
        /// <param name="fgpsEventReason">FgpsEventReason enumeration.</param>
        /// <returns>A human-readable String version of the given enumeration.</returns>
        public static string Description(this FgpsEventReason fgpsEventReason)
        {
            string fgpsReason = string.Empty;
            switch (fgpsEventReason)
            {
                case FgpsEventReason.Unknown:
                    fgpsReason = Translator.Lang.GetString("@MelderiaFgpsReason_Unknown");
                    break;
                case FgpsEventReason.LargerThanExpectedReportSize:
                    fgpsReason = Translator.Lang.GetString("@MelderiaFgpsReason_ReportSize");
                    break;
                case FgpsEventReason.Overflow:
                    fgpsReason = Translator.Lang.GetString("@MelderiaFgpsReason_Overflow");
                    break;
                case FgpsEventReason.InvalidFeatureSupportVersion:
                    fgpsReason = Translator.Lang.GetString("@MelderiaFgpsReason_InvalidVersion");
                    break;
                // Undefined values, such as unchecked reason bytes from DecodeBody, show the
                // Unknown text.
                default:
                    fgpsReason = Translator.Lang.GetString("@MelderiaFgpsReason_Unknown");
                    break;
            }
            return fgpsReason;
        }
    }
}
