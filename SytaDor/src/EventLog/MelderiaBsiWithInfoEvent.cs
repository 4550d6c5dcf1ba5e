/*
 * Event type 8 whose body is a single byte holding the repeater number, so EncodeBody keeps only
 * the low 8 bits (300 is written as 44). DecodeBody reads the byte back, giving -1 at the end of
 * the stream. Details formats the number into a translated template.
 */
using System.Text;
using System.IO;
using SytaDor.Util;

using L = Trident.ByteShift;
using Trident;


namespace SytaDor.EventLog
{
    public class MelderiaBsiWithInfoEvent : MelderiaEvent
    {
        public new const int EV_TYPE = 8;
        public int RepeaterNo;

        public override void EncodeBody(Stream os)
        {
            os.WriteByte((byte)RepeaterNo);
        }

        public override void DecodeBody(Stream ios)
        {
            RepeaterNo = ios.ReadByte();
        }

        public override string Details 
        {
            get
            {
                return string.Format(Translator.Lang.GetString("@MelderiaBsiWithInfoEvent_KEY_1"), RepeaterNo.ToString());
            }
        }

        public override string Title 
        { 
            get { return Translator.Lang.GetString("@MelderiaBsiWithInfoEvent_KEY_2"); } 
        }

        public override int EventType
        {
            get { return (int)EV_TYPE; }
        }
    }
}
