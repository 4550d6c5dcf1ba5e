/*
 * Event type 9 recording a repeater number and, in the newer body, an error code. EncodeBody
 * always writes the newer layout: a 255 marker byte, the Version byte, a 16-bit repeater number
 * and one error-code byte. DecodeBody tells the two layouts apart by the first byte. A 255 starts
 * the newer layout; anything else is the first of the two bytes of an older body that holds only
 * the repeater number. Details adds an error description only when Version is 1.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using SytaDor.Util;

using L = Trident.ByteShift;
using Trident;

namespace SytaDor.EventLog
{
    public class MelderiaBsiErrorEvent : MelderiaEvent
	{
		public new const int EV_TYPE = 9;
		public enum ErrorTypeValues
		{
			UNSET = -1,
			CWID_FAIL_NO_STRING = 0,
			MAX_NAC_COUNT_REACHED = 1
		}

		public int RepeaterNo;
		public ErrorTypeValues ErrorCode = ErrorTypeValues.UNSET;
		public const int MAGIC_NUMBER = 255;
		public int Version;// 0 = V6.8/V7.0/V7.1/V7.2; 1 = V7.3
        
	
		public override void EncodeBody(Stream os)
		{
			//to differentiate new from old
			//os is ignored in old apps.
			os.WriteByte((byte)MAGIC_NUMBER);
			// Version is written as given; a value other than 1 makes DecodeBody skip the repeater
			// number and the error code.
			os.WriteByte((byte)Version);
			
			L.PutUint16(RepeaterNo, os);
			os.WriteByte((byte) ErrorCode);
		}
		
		public override void DecodeBody(Stream ios)
		{
			int checker = ios.ReadByte();
			//new implementation if EventInfo Version 1 and above (V7.3)
			if(checker == MAGIC_NUMBER)
			{
                Version = ios.ReadByte();
                if (Version == 1)
				{
					RepeaterNo = L.GetUint16(ios);
					try
					{
						// ReadByte returns -1 at the end of the stream, which casts to UNSET.
						ErrorCode = (ErrorTypeValues) ios.ReadByte();
					}
					catch
					{}
                }
            }
            //legacy implementation before V7.3 
            else
            {
                // The two bytes already read are copied into a stream so GetUint16 can decode them
                // in its usual byte order; Version is left unchanged.
                MemoryStream s = new MemoryStream();
                int firstByte = ios.ReadByte();//first byte
                s.WriteByte((byte)checker);
                s.WriteByte((byte)firstByte);
                s.Seek(0, SeekOrigin.Begin);
                
                RepeaterNo = L.GetUint16(s);
            }
            
            
		}

		public override string Title 
        {
            get { return Translator.Lang.GetString("@MelderiaBsiErrorEvent_KEY_1"); } 
        }

		public override string Details
		{
			get
			{
				StringBuilder sb = new StringBuilder();
                sb.Append(Translator.Lang.GetString("@MelderiaBsiErrorEvent_KEY_2"));
				sb.Append(RepeaterNo);//RepeaterNumber
				
				if(Version == 1) //version <= 0 if V6.8/V7.0/V7.1/V7.2; version == 1 if V7.3
				{
					switch(ErrorCode)
					{
						case ErrorTypeValues.CWID_FAIL_NO_STRING:
                            sb.Append(Translator.Lang.GetString("@MelderiaBsiErrorEvent_KEY_3"));
							break;
						case ErrorTypeValues.MAX_NAC_COUNT_REACHED:
							sb.Append(Translator.Lang.GetString("@MelderiaBsiErrorEvent_KEY_4"));
							break;
						case ErrorTypeValues.UNSET:
							sb.Append(Translator.Lang.GetString("@MelderiaBsiErrorEvent_KEY_5"));
							break;
					}
				}
				return sb.ToString();
			}
		}

		public override int EventType
        {
            get { return (int) EV_TYPE; }
        }

	}
}
