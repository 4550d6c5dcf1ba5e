/*
 * Event type 31 recording an over-the-air file result: a success flag, a file name and a remarks
 * value. The body is one byte for the flag, then the file name as encoded by MelderiaUtf8, then
 * one remarks byte. Details joins the translated result, the file name and the remarks description
 * with "| " separators.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using SytaDor.EventLog;
using SytaDor.Util;

using L = Trident.ByteShift;
using Trident;

namespace SytaDor.EventLog
{
	public class MelderiaUnconfirmedOTAEventUtf8 : MelderiaEvent
	{
		public new const int EV_TYPE = 31;

		public bool Result { get; set; }
		
		public string FileName { get; set; }
		
		public OtaEventRemarksEnum Remarks { get; set; }

		public MelderiaUnconfirmedOTAEventUtf8()
			: base()
		{
		}

		public override string Details
		{
			get
			{
				StringBuilder ret = new StringBuilder();
				ret.Append(Result ? Translator.Lang.GetString("@MelderiaUnconfirmedOTAEvent_KEY_1") : Translator.Lang.GetString("@MelderiaUnconfirmedOTAEvent_KEY_2"));
				ret.Append("| ");
				ret.AppendFormat("{0}| {1}", this.FileName, Remarks.Description());
				return ret.ToString();
			}
		}

		public override int EventType
		{
			get {
				return EV_TYPE;
			}
		}

		public override string Title { get { return Translator.Lang.GetString("@MelderiaUnconfirmedOTAEvent_KEY_3"); } }

		public override void EncodeBody(Stream os)
		{
			os.WriteByte((byte)(Result ? 1 : 0));
            byte[] fileNameBytes = L.MelderiaUtf8.Encode(this.FileName);
            os.Write(fileNameBytes);
			os.WriteByte((byte)Remarks);

		}

		public override void DecodeBody(Stream ios)
		{
			this.Result = ios.ReadByte() == 0 ? false : true;
            this.FileName = L.MelderiaUtf8.Decode(ios);
			int intVal = ios.ReadByte();

            // Values not defined in OtaEventRemarksEnum, including -1 at the end of the stream,
            // become Unknown rather than an undefined enum value.
            if (Enum.IsDefined(typeof(OtaEventRemarksEnum), intVal))
            {
                this.Remarks = (OtaEventRemarksEnum)intVal;
            }
            else
            {
                this.Remarks = OtaEventRemarksEnum.Unknown;
            }

		}

	}


}
