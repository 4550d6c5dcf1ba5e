/*
 * Event-log record of an over-the-air codeplug operation for one subscriber unit, storing its ID,
 * a success flag and a remark code. The body is a 24-bit ID, a result byte and a remarks byte,
 * decoded in the same order.
 */
using System;
using System.IO;
using System.Text;
using Trident;

namespace SytaDor.EventLog
{
    /// <summary>
    /// Encodes and decodes the body of the MelderiaCodeplugOTAEvent for any encoder
    /// using the official MELDERIA (Trident) string encoding algorithm.
    /// </summary>
    public class MelderiaCodeplugOTAEventUtf8 : MelderiaEvent
    {
        public const int EV_TYPE = 32;

        public int SuId { get; set; }
        public bool Result { get; set; }
        public OtaEventRemarksEnum Remarks { get; set; }

        public override string Details
        {
            get
            {
                // Joins the localized prefix and ID, the result text and the remark description
                // with '|', so SuId 34 reads as the prefix, then 34, '|', the result text, '|' and
                // the remark text.
                StringBuilder ostr = new StringBuilder();
                ostr.Append(Translator.Lang.GetString("@MelderiaCodeplugOTAEvent_KEY_1"));
                ostr.Append(SuId);
                ostr.Append("|");
                ostr.Append(Result ? Translator.Lang.GetString("@MelderiaCodeplugOTAEvent_KEY_2") : Translator.Lang.GetString("@MelderiaCodeplugOTAEvent_KEY_3"));
                ostr.Append("|");
                ostr.Append(SessionShutdownStateEnumExtension.Description(Remarks));
                return ostr.ToString();
            }
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override string Title
        {
            get { return Translator.Lang.GetString("@MelderiaCodeplugOTAEvent_KEY_4"); }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            // use trident sized integers here instead of .Net size integers
            ByteShift.PutUint24InBuf(SuId, os);
            os.WriteByte((byte)(Result ? 1 : 0));
            os.WriteByte((byte)Remarks);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            // use official Trident shift here
            SuId = ByteShift.GetUint24FromBuf(ios);
            // Any nonzero byte, including -1 at end of stream, decodes as true.
            Result = (ios.ReadByte() == 0) ? false : true;
            int remarkByte = ios.ReadByte();
            // Bytes that match no enum member fall back to Unknown rather than being stored as an
            // undefined enum value.
            if(Enum.IsDefined(typeof(OtaEventRemarksEnum), remarkByte))
            {
                Remarks = (OtaEventRemarksEnum)remarkByte;
            }

            else
            {
                Remarks = OtaEventRemarksEnum.Unknown;
            }
        }
    }
}
