/*
 * Event type 27 with an empty body: EncodeBody writes nothing and DecodeBody reads nothing, so
 * only the shared event data carries information. The title is looked up once, when the instance
 * is created, and stored in EV_TITLE. Details is always empty.
 */
using System;
using System.Text;
using System.IO;

namespace SytaDor.EventLog
{
    public class MelderiaSystemTimeStepBackEvent : MelderiaEvent
    {
        public new const int EV_TYPE = 27;
        public String EV_TITLE = Translator.Lang.GetString("@MelderiaSystemTimeStepBackEvent_KEY_1");

        public MelderiaSystemTimeStepBackEvent()
            : base()
        {
        }

        public override int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }

        public override string Title
        {
            get
            {
                return EV_TITLE;
            }
        }

        public override string Details
        {
            get
            {
                return "";
            }
        }

        public override void EncodeBody(Stream os)
        {
        }
        public override void DecodeBody(Stream ios)
        {

        }
    }
}
