using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SytaDor;


namespace SytaDor.EventLog
{

    /// <summary>
    /// 
    /// <MelderiaEventListFile>
    /// 
    /// Format of a separate log where MelderiaEvents will be written to disk.  This file will be written to a
    /// different location than the core log file that is used for all other Cyritra operations.
    /// 
    /// {var}           Description                                         Default Value   Comments
    /// &PR_MAGIC1      First magic header number.                          0xCA            1 Byte
    /// &PR_MAGIC2      Second magic header number                          0xBE            1 Byte
    /// &PR_MAGIC3      Third magic header number.                          0xD0            1 Byte
    /// &PR_MAGIC4      Fourth magic header number.                         0x0D            1 Byte
    /// &PR_EVENT_TYPE  MelderiaEvent type, bytes as an unsigned, 2 bytes        Eg. (EventToDate=1126)  2 bytes unsigned
    ///                 MELDERIA_EV_LG_GSST_OR_PROPERTY_SOLICITED    = 1;                                0x04, 0x66
    ///                 MELDERIA_EV_LG_TEST_SESSION_DATA             = 18;                               0x12, 0x00
    ///                 MELDERIA_EV_LG_NET_ERROR_INFO                = 20;                               0x14, 0x00
    ///                 MELDERIA_EV_LG_APPLICATION_ERROR_INFO        = 23;                               0x17, 0x00
    ///                 MELDERIA_EV_LG_SERVER_STATS_INFO             = 25;                               0x19, 0x00
    /// &PR_TIME_STAMP  Time stamp of the event.                            2008 (example)          8 bytes unsigned
    ///                                                                                             *note: This is the same 
    ///                                                                                             time stamp that is 
    ///                                                                                             encoded in each MelderiaEvent
    ///                                                                                             data packet.  In the case
    ///                                                                                             of v0 Encoder, this time
    ///                                                                                             stamp is in ms.
    ///                                                                                             
    /// &PR_BODY_LENGTH Length of MelderiaEvent specific body.  This is the amount of data that is written out      2 bytes
    ///                 in a specific MelderiaEvent's body length.
    /// &PR_HEADER_CRC  The CRC computed over the entire header.                                            2 Bytes
    ///                 Header calculation includes &PR_MAGIC1, &PR_MAGIC2, &PR_MAGIC3, &PR_MAGIC4
    ///                 &PR_EVENT_TYPE, &PR_TIME_STAMP, &PR_BODY_LENGTH
    /// &PR_BODY        Event specific data that is to written out with the event.          Byte array of
    ///                                                                                     arbitray size.
    ///                                                                                     
    /// &PR_BODY_CRC    The CRC computed over the body data of the MelderiaEvent.                2 Bytes.
    ///                                                                                     CRC calculation includes &PR_BODY
    /// 
    /// ===========================================================================================================================
    /// 
    /// </MelderiaEventListFile>
    /// 
    /// </summary>
    public class MelderiaEventFactoryVersion1 : MelderiaEventFactory
    {
        /// <summary>
        /// Version number written into the file header and used to choose this parser when reading.
        /// </summary>
        public const int EV_LG_ENCODER_VERSION = 1;                    // Version 1 of the MelderiaEvent Encoders/Decoders.

        //width of individual elements as defined in packet format above
        private const int EVENT_TYPE_SIZE = 2;
        private const int TIME_STAMP_SIZE = 8;
        private const int BODY_LEN_SIZE = 2;
        private const int HEADER_CRC_SIZE = 2;
        private const int BODY_CRC_SIZE = 2;

        #region Enums
        /// <summary>
        /// These bytes are not the ones the encoder and decoder write (CA BE D0 0D). The enum is
        /// not used by the shown code.
        /// </summary>
        public enum MagicNumberBytes
        {
            BYTE_1 = 0xDA,
            BYTE_2 = 0x7A,
            BYTE_3 = 0xBA,
            BYTE_4 = 0x53
        }

        /// <summary>
        /// The order matters: BumpState moves on by adding one, so the states must follow the
        /// record layout.
        /// </summary>
        private enum MelderiaEventPaserStates
        {
            PARSING_MAGIC_NUMBER_BYTE_1 = 0,
            PARSING_MAGIC_NUMBER_BYTE_2,
            PARSING_MAGIC_NUMBER_BYTE_3,
            PARSING_MAGIC_NUMBER_BYTE_4,
            PARSING_EVENT_TYPE,
            PARSING_TIME_STAMP,
            PARSING_BODY_LENGTH,
            PARSING_HEADER_CRC,
            PARSING_BODY,
            PARSING_BODY_CRC
        };

        private MelderiaEventPaserStates parserState;

        #endregion

        private int stageCount;
        private MelderiaEvent currentNe;
        /// <summary>
        /// Parser state is kept in fields, so a record split across calls is carried on from where
        /// the last call stopped.
        /// </summary>
        private long eventStartPosition;
        private long eventTypeStartPosition;
        private long bodyStartPos;
        private int bodyLen;

        MemoryStream streamEventType = new MemoryStream(EVENT_TYPE_SIZE);
        MemoryStream streamTimeStamp = new MemoryStream(TIME_STAMP_SIZE);
        MemoryStream streamBodyLength = new MemoryStream(BODY_LEN_SIZE);
        MemoryStream streamHeaderCrc = new MemoryStream(HEADER_CRC_SIZE);
        MemoryStream streamBody = new MemoryStream();
        MemoryStream streamBodyCrc = new MemoryStream(BODY_CRC_SIZE);

        #region Properties
        public override int EncoderVersion { get { return 1; } }
        #endregion

        /// <summary>
        /// Reads one record and returns it, or returns null if the stream ends, a check fails or
        /// the call is cancelled. It is called again to go on; after a bad sync or CRC it goes back
        /// and searches again.
        /// </summary>
        public override MelderiaEvent DecodeEvent(Stream s)
        {
            MelderiaEvent retVal = null;
            bool bumpReader = false;
            while (s.Position < s.Length && !bumpReader && !isCancel)
            {
                switch (parserState)
                {
                    case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_1:
                        // A non-matching first byte is used up and the call returns null, so the
                        // caller moves one byte further each time.
                        if (s.ReadByte() == 0xCA)
                        {
                            eventStartPosition = s.Position;
                            BumpState();
                        }
                        else
                        {
                            ResetState();
                            bumpReader = true;
                        }
                        break;
                    case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_2:
                        if (s.ReadByte() == 0xBE)
                            BumpState();
                        else
                        {
                            ResetState();
                            // Steps back one byte so a mismatching byte can be tried again as the
                            // start of a new magic number.
                            s.Position -= 1;
                            bumpReader = true;
                        }
                        break;
                    case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_3:
                        if (s.ReadByte() == 0xD0)
                            BumpState();
                        else
                        {
                            ResetState();
                            s.Position -= 1;
                            bumpReader = true;
                        }
                        break;
                    case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_4:
                        if (s.ReadByte() == 0x0D)
                            BumpState();
                        else
                        {
                            ResetState();
                            s.Position -= 1;
                            bumpReader = true;
                        }
                        break;

                    case MelderiaEventPaserStates.PARSING_EVENT_TYPE:
                        stageCount++;
                        streamEventType.WriteByte((byte)s.ReadByte());
                        // Records the position just after the first type byte, so a header CRC
                        // failure starts the search again one byte after the magic number.
                        if (stageCount == 1)
                            eventTypeStartPosition = s.Position;

                        if (stageCount == EVENT_TYPE_SIZE)
                        {
                            streamEventType.Position = 0;
                            // A null result means an unknown event type; the header is still
                            // checked so the record can be skipped.
                            currentNe = ParseEventIdToEvent(streamEventType);
                            BumpState();
                        }
                        break;
                    case MelderiaEventPaserStates.PARSING_TIME_STAMP:
                        stageCount++;
                        streamTimeStamp.WriteByte((byte)s.ReadByte());
                        if (stageCount == TIME_STAMP_SIZE)
                        {
                            streamTimeStamp.Position = 0;
                            if (currentNe != null)
                                currentNe.TimeStamp = (long)(Trident.ByteShift.GetUint64(streamTimeStamp));
                            BumpState();
                        }
                        break;
                    case MelderiaEventPaserStates.PARSING_BODY_LENGTH:
                        stageCount++;
                        streamBodyLength.WriteByte((byte)s.ReadByte());
                        if (stageCount == BODY_LEN_SIZE)
                        {
                            // We know how how long to make the array and how many bytes to read to get the whole array.
                            streamBodyLength.Position = 0;
                            // The length is 16 bits, so a body can be 0 to 65535 bytes.
                            bodyLen = Trident.ByteShift.GetUint16(streamBodyLength);
                            BumpState();
                        }
                        break;
                    case MelderiaEventPaserStates.PARSING_HEADER_CRC:
                        stageCount++;
                        streamHeaderCrc.WriteByte((byte)s.ReadByte());
                        if (stageCount == HEADER_CRC_SIZE)
                        {
                            streamHeaderCrc.Position = 0;
                            int headerCrcCalc = Trident.ByteShift.GetUint16(streamHeaderCrc);
                            int headerCalculatorResult = CalculateHeaderCrc();
                            if (headerCrcCalc.Equals(headerCalculatorResult))
                            {
                                if(currentNe != null)
                                    BumpState();
                                else
                                {
                                    // Skips a valid record of an unknown type: the body plus its
                                    // 2-byte CRC, e.g. bodyLen 10 moves 12 bytes ahead.
                                    s.Position += bodyLen + 2;
                                    ResetState();
                                }
                            }
                            else
                            {
                                // go back to the point when the event type was recorded, plus one more byte so we search starting after the
                                // header bytes of the packet that was discarded
                                s.Position = eventTypeStartPosition;
                                ResetState();

                                // stop reading
                                bumpReader = true;
                            }
                        }
                        break;

                    case MelderiaEventPaserStates.PARSING_BODY:
                        // stageCount is 0 only on the first body byte, so the start is saved once.
                        if (stageCount == 0)
                        {
                            // mark the start position of the body so if crc doesn't check out we can reset
                            bodyStartPos = s.Position;
                        }
                        // With an empty body this state reads no byte and moves straight on to the
                        // CRC.
                        if (bodyLen > 0)
                        {
                            stageCount++;
                            streamBody.WriteByte((byte)s.ReadByte());
                            if (stageCount >= bodyLen)
                                BumpState();
                        }
                        else
                            BumpState();
                        break;

                    case MelderiaEventPaserStates.PARSING_BODY_CRC:
                        stageCount++;
                        streamBodyCrc.WriteByte((byte)s.ReadByte());
                        if (stageCount == BODY_CRC_SIZE)
                        {
                            streamBodyCrc.Position = 0;
                            int bodyCrcCalc = Trident.ByteShift.GetUint16(streamBodyCrc);

                            streamBody.Position = 0;
                            // The CRC covers only the body bytes, matching what EncodeEvent
                            // computes.
                            int bodyCalculatorResult = Trident.ByteShift.GetCrc16CCITT(streamBody.ToArray(), 0, (int)streamBody.Length);

                            if (bodyCrcCalc.Equals(bodyCalculatorResult))
                            {
                                streamBody.Position = 0;
                                currentNe.DecodeBody(streamBody);

                                bumpReader = true;
                                retVal = currentNe;
                            }
                            else
                            {
                                // After a body CRC failure the search starts again at the first
                                // body byte, so a record hidden inside the bad body can still be
                                // found.
                                s.Position = bodyStartPos;
                                ResetState();

                                // stop reading
                                bumpReader = true;
                            }
                        }
                        break;
                }
            }
            // Clears the state after a record is returned, so the next call starts on a new magic
            // number.
            if (retVal != null)
                ResetState();

            return retVal;
        }

        private void BumpState()
        {
            parserState += 1;
            stageCount = 0;

            // Going past the last state wraps back to the start.
            if (parserState >= (MelderiaEventPaserStates)Enum.GetValues(typeof(MelderiaEventPaserStates)).Length)
                ResetState();
        }

        /// <summary>
        /// Builds the header again from the fixed magic bytes and the captured fields, in the same
        /// order EncodeEvent writes them.
        /// </summary>
        private int CalculateHeaderCrc()
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(0xCA);
            ms.WriteByte(0xBE);
            ms.WriteByte(0xD0);
            ms.WriteByte(0x0D);
            ms.Write(streamEventType.ToArray(), 0, (int)streamEventType.Length);
            ms.Write(streamTimeStamp.ToArray(), 0, (int)streamTimeStamp.Length);
            ms.Write(streamBodyLength.ToArray(), 0, (int)streamBodyLength.Length);
            return Trident.ByteShift.GetCrc16CCITT(ms.ToArray());
        }

        public override void ResetState()
        {
            parserState = MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_1;

            stageCount = 0;
            currentNe = null;
            eventTypeStartPosition = 0;
            bodyLen = 0;
            bodyStartPos = 0;
            streamEventType = new MemoryStream(EVENT_TYPE_SIZE);
            streamTimeStamp = new MemoryStream(TIME_STAMP_SIZE);
            streamBodyLength = new MemoryStream(BODY_LEN_SIZE);
            streamHeaderCrc = new MemoryStream(HEADER_CRC_SIZE);
            streamBody = new MemoryStream();
            streamBodyCrc = new MemoryStream(BODY_CRC_SIZE);
        }

        /// <summary>
        /// Writes the file header once and then each event in turn; a cancel stops after the
        /// current event, leaving the file cut short.
        /// </summary>
        public override void Encode(List<MelderiaEvent> eventList, Stream os)
        {
            // Write out the header.
            EncodeHeader(os);

            // Encode all the events in the log for time frame.
            foreach (MelderiaEvent ne in eventList)
            {
                EncodeEvent(ne, os);
                if(isCancel)
                    break;
            }
        }

        public override void EncodeHeader(Stream os)
        {
            MelderiaEvLgFileHeader eh = new MelderiaEvLgFileHeader();
            eh.EncoderVersion = EncoderVersion;
            eh.Encode(os);
        }

        public override void EncodeEvent(MelderiaEvent ne, Stream os)
        {
            MemoryStream bodyStream = new MemoryStream();
            // encode the event specific part and see what is the size of the body
            ne.EncodeBody(bodyStream);

            MemoryStream headerStream = new MemoryStream();
            // magic number header
            headerStream.WriteByte(0xCA);
            headerStream.WriteByte(0xBE);
            headerStream.WriteByte(0xD0);
            headerStream.WriteByte(0x0D);

            // event type
            Trident.ByteShift.PutUint16(ne.EventType, headerStream);

            // time stamp
            Trident.ByteShift.PutUint64((ulong)ne.TimeStamp, headerStream);

            // data size
            Trident.ByteShift.PutUint16((int)bodyStream.Length, headerStream);

            // header crc
            int headerCrc = Trident.ByteShift.GetCrc16CCITT(headerStream.ToArray());
            // Both CRCs are worked out before anything is written, and each follows the part it
            // covers.
            int bodyCrc = Trident.ByteShift.GetCrc16CCITT(bodyStream.ToArray());

            // write out header
            os.Write(headerStream.ToArray(), 0, (int)headerStream.Length);
            Trident.ByteShift.PutUint16(headerCrc, os);

            // write out body
            os.Write(bodyStream.ToArray(), 0, (int)bodyStream.Length);
            Trident.ByteShift.PutUint16(bodyCrc, os);
        }
    }
}
