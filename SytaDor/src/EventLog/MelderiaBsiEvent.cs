/*
 * Event-log entry of type 5 with no body: encoding writes nothing and decoding reads nothing. Its
 * details text is empty, and its title comes from the translated string table.
 */
using System.Text;
using System.IO;
using SytaDor;

namespace SytaDor.EventLog
{
    public class MelderiaBsiEvent : MelderiaEvent
    {
        #region Constants
        public const int EV_TYPE = 5;
        #endregion

        #region Properties
        public override int EventType { get { return EV_TYPE; } }
        public override string Title { get { return Translator.Lang.GetString("@MelderiaBsiEvent_KEY_1"); } }
        public override string Details { get { return ""; } }
        #endregion

        #region Methods
        public override void EncodeBody(System.IO.Stream os) { }

        public override void DecodeBody(System.IO.Stream ios) { }
        #endregion
    }
}
