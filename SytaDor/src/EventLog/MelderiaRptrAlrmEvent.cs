/*
 * Event log entry of type 12 that records an alarm turning on or off on a repeater. The body holds
 * the repeater id as a 32-bit value, then an on/off byte, then an alarm type byte, and it is read
 * back in the same order.
 */
using System;
using System.Text;
using Trident;
using System.IO;
using SytaDor.AlertsAlarms;

namespace SytaDor.EventLog
{
    public class MelderiaRptrAlrmEvent : MelderiaEvent
    {
        public const int EV_TYPE = 12;

        public Int64 RepeaterId;
        public bool IsOn;
        public int AlarmType;

        public override string Details
        {
            get
            {
                // AlarmType is shown twice: as two-digit hex, where 10 becomes "0A", and through
                // its Description extension.
                return string.Format( Translator.Lang.GetString( "@MelderiaRptrAlrmEvent_KEY_1" ),
                    RepeaterId,
                    Translator.Lang.GetDotNetGeneratedString( IsOn.ToString() ),
                    AlarmType.ToString( "X2" ),
                    AlarmType.Description() );
            }
        }
        public override int EventType { get { return EV_TYPE; } }

        /// <summary>
        /// Only the low 8 bits of AlarmType are written, so values above 255 do not survive a round
        /// trip.
        /// </summary>
        public override void EncodeBody( Stream os )
        {
            Trident.ByteShift.PutUint32( RepeaterId, os );

            // alarm on
            os.WriteByte( IsOn ? (byte)1 : (byte)0 );

            // alarm type
            os.WriteByte( (byte)AlarmType );
        }

        public override void DecodeBody( Stream ios )
        {
            RepeaterId = Trident.ByteShift.GetUint32( ios );
            IsOn = ( ios.ReadByte() == 0 ? false : true );
            AlarmType = ios.ReadByte();
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.GetString( "@MelderiaRptrAlrmEvent_KEY_2" );
            }
        }
    }
}
