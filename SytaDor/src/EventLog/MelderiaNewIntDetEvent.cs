/*
 * Event log entry of type 20 that records an interference result for a repeater as two bytes: the
 * repeater ID and a result code. Details turns the code into translated text with the repeater ID
 * inserted. Title gives a fixed translated heading.
 */
using System;
using System.IO;
using SytaDor.Util;

namespace SytaDor.EventLog
{
    /// <summary>
    /// Event reporting interference detected on a repeater.
    /// </summary>
    public class MelderiaNewIntDetEvent : MelderiaEvent
    {
        public const int EV_TYPE = 20;

        /// <summary>
        /// Type is expected to hold one of these three codes. Any other value makes Details return
        /// an empty string.
        /// </summary>
        public const int CCR_L1_INTERFERENCE = 5;
        public const int CCR_L2_INTERFERENCE = 6;
        public const int CCR_NO_INTERFERENCE = 7;

        public int RepeaterId;
        public int Type;

        public MelderiaNewIntDetEvent()
        {
        }

        public override string Details
        {
            get
            {
                string details = "";
                switch (Type)
                {
                    case CCR_L1_INTERFERENCE:
                        details = string.Format(Translator.Lang.GetString("@MelderiaNewIntDetEvent_KEY_1"), RepeaterId);
                        break;
                    case CCR_L2_INTERFERENCE:
                        details = string.Format(Translator.Lang.GetString("@MelderiaNewIntDetEvent_KEY_2"), RepeaterId);
                        break;
                    case CCR_NO_INTERFERENCE:
                        details = string.Format(Translator.Lang.GetString("@MelderiaNewIntDetEvent_KEY_3"), RepeaterId);
                        break;
                }
                return details;
            }
        }

        public override int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }

        public override void EncodeBody(Stream os)
        {
            // Each field is cast to a byte, keeping only the low eight bits; for example, a
            // RepeaterId of 300 is written as 44.
            os.WriteByte((byte)RepeaterId);
            os.WriteByte((byte)Type);
        }

        public override void DecodeBody(Stream ios)
        {
            // Fields are read in the same order EncodeBody writes them. ReadByte returns -1 at end
            // of stream, and that value would land in these fields.
            RepeaterId = ios.ReadByte();
            Type = ios.ReadByte();
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.GetString("@MelderiaNewIntDetEvent_KEY_4");
            }
        }
    }
}
