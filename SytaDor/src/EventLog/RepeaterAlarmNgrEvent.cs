/*
 * Event type 42 records a repeater alarm: the repeater id, an on/off state, an alarm type and five
 * diagnostic bytes. The body is written and read in the same order: a four-byte id, a state byte,
 * an alarm byte, then the five diagnostic bytes. Details formats these into localized text. It
 * reads the first diagnostic byte as the diagnostic kind and the next four bytes as two 16-bit
 * numbers.
 */
using System;
using System.Text;
using System.IO;

using Trident;
using SytaDor.AlertsAlarms;
using Translator;

namespace SytaDor.EventLog
{
    /// <summary>
    /// NGRIssue Repeater Alarm Event, Ev_Type (42).
    /// </summary>
    public class RepeaterAlarmNgrEvent : MelderiaEvent
    {
        public const int EV_TYPE = 42;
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
                return Translator.Lang.GetString("@MelderiaRptrAlrmEvent_KEY_2");
            }
        }

        public long RepeaterId { get; set; }
        public bool IsOn { get; set; }
        public int AlarmType { get; set; }
        public byte[] Diagnostic = new byte[5];

        DiagnosticType DiagnosticType { get; set; }

        public override string Details
        {
            get
            {
                return string.Format(
                    Translator.Lang.GetString("@MelderiaRptrAlrmEvent_KEY_3"),
                    RepeaterId,
                    Translator.Lang.GetDotNetGeneratedString(IsOn.ToString()),
                    AlarmType.ToString("X2"),
                    AlarmType.Description(),
                    GetDiagnosticData(Diagnostic),
                    GetDiagnosticType(Convert.ToInt32(Diagnostic[0])).UnitDescription());
            }
        }
        /// <summary>
        /// Prints bytes 1-2 and bytes 3-4 as two 16-bit values joined by a dot; for VSWR the second
        /// value is printed in hexadecimal, so a second value of 10 prints as A rather than 10.
        /// </summary>
        private string GetDiagnosticData(byte[] Diagnostic)
        {
            StringBuilder Data = new StringBuilder();
            if ((DiagnosticType)Enum.ToObject(typeof(DiagnosticType), Convert.ToInt32(Diagnostic[0])) == DiagnosticType.VSWR)
            {
                Data.Append(Trident.ByteShift.GetUint16(Diagnostic, 1));
                Data.Append(".");
                Data.Append(Trident.ByteShift.GetUint16(Diagnostic, 3).ToString("X1"));
            }
            else
            {
                Data.Append(Trident.ByteShift.GetUint16(Diagnostic, 1));
                Data.Append(".");
                Data.Append(Trident.ByteShift.GetUint16(Diagnostic, 3));
            }
            return Data.ToString();
        }
        /// <summary>
        /// Enum.ToObject accepts any int, so a byte with no named member yields an unnamed
        /// DiagnosticType value rather than an exception.
        /// </summary>
        private DiagnosticType GetDiagnosticType(int value)
        {
            return (DiagnosticType)Enum.ToObject(typeof(DiagnosticType), value);
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            Trident.ByteShift.PutUint32(RepeaterId, os);
            os.WriteByte(IsOn ? (byte)1 : (byte)0);
            os.WriteByte((byte)AlarmType);
            os.Write(Diagnostic, 0, Diagnostic.Length);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            RepeaterId = ByteShift.GetUint32(ios);
            // Any nonzero byte reads as on, which matches EncodeBody writing 1 or 0; a failed read
            // (-1) also counts as on, and AlarmType would then be -1.
            IsOn = ios.ReadByte() == 0 ? false : true;
            AlarmType = ios.ReadByte();
            ios.Read(Diagnostic, 0, Diagnostic.Length); 
        }
    }
}
