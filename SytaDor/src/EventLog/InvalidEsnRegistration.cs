using Trident;
using System.IO;

namespace SytaDor.EventLog
{
    /// <summary>
    /// Event created when a subscriber attempted to register with an invalid ESN
    /// </summary>
    public class InvalidEsnRegistration : MelderiaEvent
    {
        /// <summary>
        /// Event type 36. Its body is only the subscriber id.
        /// </summary>
        public const int EV_TYPE = 36;

        /// <summary>
        /// Subscriber unit ID
        /// </summary>
        public long SuId { get; set; }

        public override int EventType { get { return EV_TYPE; } }

        public override string Title { get { return Translator.Lang.GetString( "@InvalidEsnRegistration_KEY_1" ); } }

        public override string Details { get { return string.Format( Translator.Lang.GetString( "@InvalidEsnRegistration_KEY_2" ), SuId ); } }

        public override void EncodeBody( Stream os )
        {
            // The id is written as 4 bytes, so only 32 bits of the long are kept.
            Trident.ByteShift.PutUint32( SuId, os );
        }

        public override void DecodeBody( Stream ios )
        {
            SuId = Trident.ByteShift.GetUint32( ios );
        }
    }
}
