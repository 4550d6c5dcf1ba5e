/*
 * Event-log record of a client connecting to or disconnecting from the server, holding the
 * client's address, port, user name, talkpath count and billing flag. EncodeBody and DecodeBody
 * write and read the same fields in the same order. Details builds localized text from those
 * fields, with the wording chosen by status.
 */
using System.Text;
using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    public class AdccClientRegistrationEvent : MelderiaEvent
    {
        public const int EV_TYPE = 4096;

        public const int CLIENT_CONNECTED = 0;
        public const int CLIENT_DISCONNECTED = 1;

        /// <summary>
        /// Defaults to CLIENT_DISCONNECTED; any value other than 0 or 1 makes Details return an
        /// empty string.
        /// </summary>
        public int status = 1; //[0] come, [1] id going
        public string userName = "";
        public int numOfTalkpaths = 0;
        public bool billingEnabled = false;
        public string ipAddress = "";
        public int port = 0;

        #region MelderiaEvent Members
        override public string Details
        {
            get
            {
                string str = "";
                if (status == CLIENT_CONNECTED)
                {
                    str = string.Format(Translator.Lang.GetString("@AdccClientRegistrationEvent_KEY_1"), ipAddress, port);
                    // The user part is appended only for a non-empty name, so a connect event with
                    // no name shows just the address and port.
                    if (userName.Length > 0)
                    {
                        str += string.Format(Translator.Lang.GetString("@AdccClientRegistrationEvent_KEY_2"), userName, numOfTalkpaths,
                            billingEnabled ? Translator.Lang.GetString("@AdccClientRegistrationEvent_KEY_3") : Translator.Lang.GetString("@AdccClientRegistrationEvent_KEY_4"));
                    }
                }
                else if (status == CLIENT_DISCONNECTED)
                {
                    str = string.Format(Translator.Lang.GetString("@AdccClientRegistrationEvent_KEY_5"), ipAddress, port);
                }
                return str;
            }
        }

        override public void EncodeBody(Stream os)
        {
            // Byte layout is status and talkpath count (16 bits each), one billing byte, user
            // name, IP address, then a 16-bit port; DecodeBody must read in exactly this order.
            ByteShift.PutUint16(status, os);
            ByteShift.PutUint16(numOfTalkpaths, os);
            os.WriteByte((byte)((billingEnabled) ? 1 : 0));
            StringByteShift.PutString(userName, os);
            StringByteShift.PutString(ipAddress, os);
            ByteShift.PutUint16(port, os);
        }
        override public void DecodeBody(Stream ios)
        {
            status = ByteShift.GetUint16(ios);
            numOfTalkpaths = ByteShift.GetUint16(ios);
            // Only a byte of exactly 1 counts as enabled; 0, any other value, or -1 at end of
            // stream gives false.
            billingEnabled = (ios.ReadByte() == 1) ? true : false;
            userName = StringByteShift.GetString(ios);
            ipAddress = StringByteShift.GetString(ios);
            port = ByteShift.GetUint16(ios);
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
                return Translator.Lang.GetString("@AdccClientRegistrationEvent_KEY_6");
            }
        }
        #endregion
    }
}
