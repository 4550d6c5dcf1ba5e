/*
 * Event-log record of an alert notification email that could not be sent, storing the notification
 * title, the SMTP failure type and the controller fault trigger index. The body is the encoded
 * title followed by one byte each for failure type and index, and DecodeBody reads them back in
 * that order.
 */
using System.Text;
using System.IO;
using Trident;
using SytaDor.smtp;
using SytaDor.AlertsAlarms;
using SytaDor.Util;

namespace SytaDor.EventLog
{
    /// <summary>
    /// Encodes and decodes the body of the MelderiaAlertNotificationEmailFailedEvent for any encoder
    /// using the official MELDERIA (Trident) string encoding algorithm.
    /// </summary>
    public class MelderiaAlertNotificationEmailFailedEventUtf8 : MelderiaEvent
    {
        public const int EV_TYPE = 29;

        public string notificationTitle = "";
        public MelderiaSmtpFailureTypes failureType = 0;
        public int controllerFaultTriggerIndex = 0;

        /// <summary>
        /// Looked up once when the instance is created, while Details fetches its format string on
        /// every read.
        /// </summary>
        private string EVENT_TITLE = Translator.Lang.GetString("@MelderiaAlertNotificationEmailFailedEvent_KEY_1");

        public override string Details
        {
            get { return string.Format(Translator.Lang.GetString("@MelderiaAlertNotificationEmailFailedEvent_KEY_2"), notificationTitle, failureType, controllerFaultTriggerIndex.Description()); }
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override void EncodeBody(Stream os)
        {
            os.Write(ByteShift.MelderiaUtf8.Encode(notificationTitle));
            os.WriteByte((byte)failureType);
            os.WriteByte((byte)controllerFaultTriggerIndex);
        }

        public override void DecodeBody(Stream ios)
        {
            notificationTitle = ByteShift.MelderiaUtf8.Decode(ios);
            // ReadByte returns -1 at end of stream, and that value is cast into the enum as is.
            int failValue = ios.ReadByte();
            failureType = (MelderiaSmtpFailureTypes)failValue;
            controllerFaultTriggerIndex = ios.ReadByte();
        }

        public override string Title
        {
            get { return EVENT_TITLE; }
        }
    }
}
