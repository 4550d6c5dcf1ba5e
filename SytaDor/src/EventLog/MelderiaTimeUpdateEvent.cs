/*
 * Event-log record of a time update tagged with an IP address; the body is only that address as a
 * StringByteShift string, and DecodeBody reads it back the same way.
 */
using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    /// Time Update Event
    public class MelderiaTimeUpdateEvent : MelderiaEvent
    {
        public const int EV_TYPE = 7;

        public string IpAddress = "";

        public override string Details
        {
            get
            {
                // Title and Details are looked up on each access, so they follow the translator's
                // current strings.
                return string.Format(Translator.Lang.GetString("@MelderiaTimeUpdateEvent_KEY_1"), IpAddress);
            }
        }

        #region MelderiaEvent Members
        override public void EncodeBody(Stream os)
        {
            StringByteShift.PutString(IpAddress, os);
        }
        override public void DecodeBody(Stream ios)
        {
            IpAddress = StringByteShift.GetString(ios);
        }
        override public int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }
        override public string Title
        {
            get
            {
                return Translator.Lang.GetString("@MelderiaTimeUpdateEvent_KEY_2");
            }
        }
        #endregion
    }



}
