/*
 * Event type 3 recording a site number and whether the site connected. The body is a 16-bit site
 * number followed by one byte, 1 for connected and 0 otherwise; on decode, any nonzero byte counts
 * as connected. Details fills a translated template with a translated connected or disconnected
 * word and the site number.
 */
using System.Text;
using System.IO;
using SytaDor.EventLog;
using SytaDor.Util;

using L = Trident.ByteShift;
using Trident;

namespace SytaDor.EventLog
{
    public class MelderiaSiteConnectEvent : MelderiaEvent
    {
        public new const int EV_TYPE = 3;
		public int SiteNo;
		public bool IsConnected;
        public MelderiaSiteConnectEvent()
			: base()
		{
		}

		public override string Details
		{
			get
			{
                return string.Format(Translator.Lang.GetString("@MelderiaSiteConnectEvent_KEY_1"),
					IsConnected ? Translator.Lang.GetString("@MelderiaSiteConnectEvent_KEY_2") : Translator.Lang.GetString("@MelderiaSiteConnectEvent_KEY_3"), SiteNo);
			}
		}

		public override void EncodeBody(Stream os)
		{
			L.PutUint16(SiteNo, os);
			os.WriteByte((byte)(IsConnected ? 1 : 0));
		}

		public override void DecodeBody(Stream ios)
		{
			SiteNo = L.GetUint16(ios);
			IsConnected = ios.ReadByte() == 0 ? false : true;
		}

        public override int EventType
        {
            get { return 3; }
        }

        public override string Title 
        {
            get { return Translator.Lang.GetString("@MelderiaSiteConnectEvent_KEY_4"); }
        }
	}
}
