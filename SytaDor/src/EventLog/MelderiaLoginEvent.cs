/*
 * Event-log record of a user login whose body is only the user name, written and read with
 * StringByteShift so both directions share one string format. Title and Details are fetched from
 * the translator on each access.
 */
using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    /// Login Event
    public class MelderiaLoginEvent : MelderiaEvent
    {
        public const int EV_TYPE = 6;

        public string userName = "";

        #region MelderiaEvent Members
        override public void EncodeBody(Stream os)
        {
            StringByteShift.PutString(userName, os);
        }
        override public void DecodeBody(Stream ios)
        {
            userName = StringByteShift.GetString(ios);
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
                return Translator.Lang.GetString("@MelderiaLoginEvent_KEY_1");
            }
        }
        override public string Details
        {
            get
            {
                // The user name is the only value placed into the localized format, since the
                // event carries nothing else.
                return string.Format(Translator.Lang.GetString("@MelderiaLoginEvent_KEY_2"), userName); ;
            }
        }
        #endregion
    }

}
