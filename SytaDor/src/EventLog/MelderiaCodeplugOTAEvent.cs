/*
 * Event log entry of type 17 that records one result for a subscriber unit, with optional remarks.
 * EncodeBody and DecodeBody use the same field order, and Details builds localized text from the
 * decoded values.
 */
using System.Text;
using Trident;
using System.IO;

namespace SytaDor.EventLog
{
    public class MelderiaCodeplugOTAEvent : MelderiaEvent
    {
        public const int EV_TYPE = 17;

        public int suId;
        public bool result;
        public string remarks = "";

        public override string Details
        {
            get
            {
                StringBuilder b = new StringBuilder();
                b.Append( Translator.Lang.GetString( "@MelderiaCodeplugOTAEvent_KEY_1" ) );
                b.Append( suId );
                b.Append( result ? Translator.Lang.GetString( "@MelderiaCodeplugOTAEvent_KEY_2" ) : Translator.Lang.GetString( "@MelderiaCodeplugOTAEvent_KEY_3" ) );

                // The colon and the remarks are added only when remarks is non-empty, so an empty
                // string gives text that ends after the result wording.
                if ( remarks.Length > 0 )
                {
                    b.Append( ": " );
                    b.Append( remarks );
                }
                return b.ToString();
            }
        }
        public override int EventType { get { return EV_TYPE; } }
        public override string Title { get { return Translator.Lang.GetString( "@MelderiaCodeplugOTAEvent_KEY_4" ); } }

        public override void EncodeBody( Stream os )
        {
            ByteShift.PutUint24InBuf( suId, os );
            os.WriteByte( result ? (byte)1 : (byte)0 );
            StringByteShift.PutString( remarks, os );
        }

        public override void DecodeBody( Stream ios )
        {
            suId = ByteShift.GetUint24FromBuf( ios );
            // Any non-zero byte decodes as true, not only the 1 that EncodeBody writes.
            result = ( ios.ReadByte() == 0 ? false : true );
            remarks = StringByteShift.GetString( ios );
        }

    }
}
