/*
 * Event log entry of type 19 with no body: EncodeBody writes nothing and DecodeBody reads nothing.
 * Title and Details each pick their localized string by application type, with one key for the XRC
 * client and another for any other type.
 */
using System.Text;
using System.IO;

namespace SytaDor.EventLog
{
    public class MelderiaSwitchFailEvent : MelderiaEvent
    {
        public const int EV_TYPE = 19;
        public override int EventType { get { return EV_TYPE; } }
        public override string Title
        {
            get
            {
                string title = string.Empty;
                // Any application type other than XRC_CLIENT falls to the else branch, so a new
                // type gets the second key.
                if ( SytaDor.Util.AppIdentifier.Instance.AppType == SytaDor.Util.AppIdentifier.AppTypes.XRC_CLIENT )
                {
                    title = Translator.Lang.GetString( "@MelderiaSwitchFailEvent_KEY_1" );
                }
                else
                {
                    title = Translator.Lang.GetString( "@MelderiaGatewayFailEvent_KEY_1" );
                }
                return title;
            }
        }
        public override string Details
        {
            get
            {
                string details = string.Empty;
                if ( SytaDor.Util.AppIdentifier.Instance.AppType == SytaDor.Util.AppIdentifier.AppTypes.XRC_CLIENT )
                {
                    details = Translator.Lang.GetString( "@MelderiaSwitchFailEvent_KEY_2" );
                }
                else
                {
                    details = Translator.Lang.GetString( "@MelderiaGatewayFailEvent_KEY_2" );
                }
                return details;
            }
        }

        public override void EncodeBody( Stream os )
        {
            // no body
        }

        /// <summary>
        /// Must stay in step with EncodeBody; reading bytes here would consume data that was never
        /// written.
        /// </summary>
        public override void DecodeBody( Stream ios )
        {
            // no body

        }
    }
}
