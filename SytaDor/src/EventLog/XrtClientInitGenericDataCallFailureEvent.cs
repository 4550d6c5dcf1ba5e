/*
 * Event-log entry of type 0x1006 that records a failed generic data call, read from a fixed binary
 * body and shown as translated, readable details. DecodeBody fills, in this order, a 16-byte
 * identifier, the source and target ids, octets and UDP ports, and a final one-byte failure
 * reason. Details turns the reason into text through GdcEvTypeDesc and puts every field into one
 * translated template. EncodeBody writes no bytes.
 */
using Trident;
using System;
using System.Text;
using System.IO;

namespace SytaDor.EventLog
{
    class XrtClientInitGenericDataCallFailureEvent : MelderiaEvent
    {
        /*EventType describes all comm failures in both directions.
         The message format is the same. The GdcEvType differentiates
         The failure event direction and reason.*/

        #region Constants
        public const int EV_TYPE = 0x1006;

        /// <summary>
        /// Failure reasons as stored in the last body byte. Each value from 0 to 12 maps to its own
        /// translated text in GdcEvTypeDesc.
        /// </summary>
        public enum GdcEventType
        {
            DataPacketBroadcast = 0,    // source to XRT broadcast failed
            DataPacketScheduled = 1,    // source to XRT scheduled sent failed
            DataPacketExpired = 2,      // source to XRT scheduled expired
            SourceUnknown = 3,          // source to XRT source unknown
            SourceDisabled = 4,         // source to XRT source disabled
            SourceNotAuthorized = 5,    // source to XRT source not authorized
            DestinationUnknown = 6,     // source to XRT destination unknown
            DestinationUnavailable = 7, // source to XRT destination unavailable
            DestinationDisabled = 8,    // source to XRT destination disabled
            DestinationNotAuthorized = 9,   // source to XRT destination not authorized
            UnsupportedPacketSize = 10, // source to XRT unsupported packet size
            BroadcastFailedRetry = 11,   // source to XRT broadcast got nack
            UnsupportedPacketTimetoLive = 12    // source to XRT packet timetolive too large/small
        };
        #endregion

        #region Private Members
        /// <summary>
        /// Set from the final body byte by a direct integer cast, so it can hold values outside the
        /// declared members. Those values fall to the default case of GdcEvTypeDesc.
        /// </summary>
        GdcEventType GdcEvType;
        /// <summary>
        /// Exactly 16 bytes, the length the Guid constructor requires. DecodeBody reads into this
        /// array in place rather than allocating a new one.
        /// </summary>
        private byte[] GdcIdArray = new byte[16];
        #endregion

        #region Properties
        public override int EventType { get { return EV_TYPE; } }
        public override string Title { get { return "Client Initiated Generic Data Call Failure"; } }
        /// <summary>
        /// The source and target fields below are private and are filled only by DecodeBody. Until
        /// a body is decoded they hold their zero defaults.
        /// </summary>
        private int SrcId { get; set; }
        private byte SrcOctet { get; set; }
        private int SrcUdpPort { get; set; }
        private int TrgId { get; set; }
        private byte TrgOctet { get; set; }
        private int TrgUdpPort { get; set; }

        /// <summary>
        /// Maps a failure reason to a translated string. Any value not listed falls to the
        /// reason-unknown text, for example 13 from a damaged byte, or -1 when the stream ended
        /// before the reason byte.
        /// </summary>
        private string GdcEvTypeDesc(GdcEventType gdcEvType) 
        {  
          string  description = "";   
          
            switch(gdcEvType)
            {
	            case GdcEventType.DataPacketBroadcast: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DataPacketBroadcast");
		            break;
	            case GdcEventType.DataPacketScheduled: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DataPacketScheduled");
		            break;
	            case GdcEventType.DataPacketExpired: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DataPacketExpired");
		            break;
	            case GdcEventType.SourceUnknown: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_SourceUnknown");
		            break;
	            case GdcEventType.SourceDisabled: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_SourceDisabled");
		            break;
	            case GdcEventType.SourceNotAuthorized: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_SourceNotAuthorized");
		            break;
	            case GdcEventType.DestinationUnknown: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DestinationUnknown");
		            break;
	            case GdcEventType.DestinationUnavailable: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DestinationUnavailable");
		            break;
	            case GdcEventType.DestinationDisabled: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DestinationDisabled");
		            break;
	            case GdcEventType.DestinationNotAuthorized: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_DestinationNotAuthorized");
		            break;
	            case GdcEventType.UnsupportedPacketSize: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_UnsupportedPacketSize");
		            break;
	            case GdcEventType.BroadcastFailedRetry: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_BroadcastFailed");
		            break;
	            case GdcEventType.UnsupportedPacketTimetoLive: 
                    description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_UnsupportedPacketTimeToLive");
		            break;
	            default: 
		            description = Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_ReasonUnknown");
		            break;
            } // switch
            
            return (description);
        } 
        
 
        /// <summary>
        /// Fills eight template placeholders in this order: reason text, identifier, then source
        /// id, octet and port, then target id, octet and port.
        /// </summary>
        public override string Details     
        { 
          get
          {
            string detailString = "";
            // Any exception while building the text is swallowed and the details become an empty
            // string. One case is a translated template that refers to a placeholder index past
            // the eight arguments, which makes String.Format throw.
            try
            {
              string GdcEvTypeString=GdcEvTypeDesc(GdcEvType);
              // Turns the 16 identifier bytes into the standard hyphenated Guid text.
              Guid id = new Guid(GdcIdArray);
              string GdcIdString = id.ToString();
              detailString = String.Format(Translator.Lang.GetString("@XrtGenericDataCallFailureEvent_Details"),
                                          GdcEvTypeString,GdcIdString,
                                          SrcId.ToString(),SrcOctet.ToString(),SrcUdpPort.ToString(),
                                          TrgId.ToString(),TrgOctet.ToString(),TrgUdpPort.ToString());
            }
            catch(Exception) 
            { 
              detailString = ""; 
            }
            return detailString;
          }
        }

        #endregion

        #region Methods

        public override void EncodeBody(Stream os) { }

        /// <summary>
        /// Reads the fields in wire order, 29 bytes in total. These are 16 identifier bytes, then a
        /// 3-byte source id, a 1-byte octet and a 2-byte port, then the same three for the target,
        /// then 1 reason byte.
        /// </summary>
        public override void DecodeBody(Stream ios)
        {
            ByteShift.ReadInput(ios, GdcIdArray, 0, GdcIdArray.Length);
            SrcId = (int) ByteShift.GetUint24FromBuf(ios);
            SrcOctet = (byte)ios.ReadByte();
            SrcUdpPort = ByteShift.GetUint16(ios);
            TrgId = (int) ByteShift.GetUint24FromBuf(ios);
            TrgOctet = (byte)ios.ReadByte();
            TrgUdpPort = (int) ByteShift.GetUint16(ios);
            // ReadByte returns -1 at the end of the stream. The enum cast keeps that -1, which
            // GdcEvTypeDesc reports as an unknown reason.
            GdcEvType = (GdcEventType)ios.ReadByte();
        }



        #endregion
    }
}
