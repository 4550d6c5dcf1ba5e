/*
 * Event-log record saying whether intermittent detection is on or off for a repeater; the body is
 * a 32-bit repeater ID followed by one on/off byte.
 */
using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    /// Intermittent Detection event
    public class MelderiaIntDetEvent : MelderiaEvent
    {
        public const int EV_TYPE = 11;

        public long RepeaterId = 0;
        public bool IsOn = false;

        #region MelderiaEvent Members
        public override string Details
        {
            // IsOn.ToString() yields "True" or "False", which is passed through the translator
            // before formatting.
            get { return string.Format(Translator.Lang.GetString("@MelderiaIntDetEvent_KEY_1"), RepeaterId, Translator.Lang.GetDotNetGeneratedString(IsOn.ToString())); }
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override void EncodeBody(Stream os)
        {
            ByteShift.PutUint32(RepeaterId, os);
            os.WriteByte((byte)(IsOn ? 1 : 0));
        }

        public override void DecodeBody(Stream ios)
        {
            RepeaterId = ByteShift.GetUint32(ios);
            // Any nonzero byte, including -1 at end of stream, reads as on.
            IsOn = (ios.ReadByte() == 0) ? false : true;
        }

        public override string Title
        {
            get { return Translator.Lang.GetString("@MelderiaIntDetEvent_KEY_2"); }
        }
        #endregion
    }

}
