/*
 * Gives localized text for OTA event remarks, and the version 0 event factory, which reads and
 * writes events in their legacy encoding. Decoding asks the base factory to turn the event id into
 * an event object, lets that event read its own legacy data, and discards any event whose
 * timestamp lies outside the accepted years. The two event classes here define their type numbers,
 * binary body layout, and the title and details text built from the translator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Trident;
using SytaDor;
using SytaDor.Util;

namespace SytaDor.EventLog
{
    public static class SessionShutdownStateEnumExtension
    {
        /// <summary>
        /// Each listed remark maps to its own translator key; a value not listed in the switch
        /// returns an empty string.
        /// </summary>
        public static string Description(this OtaEventRemarksEnum remarks)
        {
            string retVal = string.Empty;
            switch (remarks)
            {
                case OtaEventRemarksEnum.None:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_None");
                    break;
                case OtaEventRemarksEnum.Unknown:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_Unknown");
                    break;
                case OtaEventRemarksEnum.FileTransferComplete:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_FileTransferComplete");
                    break;
                case OtaEventRemarksEnum.ResourceNotAvailable:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_ResourceNotAvailable");
                    break;
                case OtaEventRemarksEnum.UserNotRegistered:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_UserNotRegistered");
                    break;
                case OtaEventRemarksEnum.CodeplugCrcNotMatched:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_CodeplugCrcNotMatched");
                    break;
                case OtaEventRemarksEnum.FileCrcNotMatched:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_FileCrcNotMatched");
                    break;
                case OtaEventRemarksEnum.FileHeaderCrcNotMatched:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_FileHeaderCrcNotMatched");
                    break;
                case OtaEventRemarksEnum.EmergencyInProgress:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_EmergencyInProgress");
                    break;
                case OtaEventRemarksEnum.FileTransferIncompleteOrNotVerified:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_FileTransferIncompleteOrNotVerified");
                    break;
                case OtaEventRemarksEnum.WrongCodeplugVersion:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_WrongCodeplugVersion");
                    break;
                case OtaEventRemarksEnum.WrongModel:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_WrongModel");
                    break;
                case OtaEventRemarksEnum.LowBattery:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_LowBattery");
                    break;
                case OtaEventRemarksEnum.IncorrectNumberOfPackets:
                    retVal = Translator.Lang.GetString("@OtaEventRemarksEnum_IncorrectNumberOfPackets");
                    break;
            }

            return retVal;
        }
    }

    public class MelderiaEventFactoryVersion0 : MelderiaEventFactory
    {
        public const int EV_LG_ENCODER_VERSION = 0;

        public override int EncoderVersion
        {
            get
            {
                return EV_LG_ENCODER_VERSION;
            }
        }

        /// <summary>
        /// When ParseEventIdToEvent gives null, no more is read and null is returned.
        /// </summary>
        public override MelderiaEvent DecodeEvent(Stream s)
        {
            MelderiaEvent ev = null;

            ev = ParseEventIdToEvent(s);

            if (ev != null)
            {
                ev.DecodeLegacy(s);

                // An event that decodes but has an out-of-range or unconvertible timestamp is
                // returned as null, like an unknown id.
                if (!IsValidEventDateTime(ev))
                    ev = null;
            }

            return ev;
        }

        public override void EncodeEvent(MelderiaEvent ne, Stream os)
        {
            // A null event writes nothing.
            if (ne != null)
                ne.EncodeLegacy(os);
        }

        /// <summary>
        /// Version 0 writes no header, so a stream starts directly with the first event.
        /// </summary>
        public override void EncodeHeader(Stream os)
        {
        }

        /// <summary>
        /// isCancel is checked only after an event is written, so the event in progress is always
        /// completed before stopping; an empty list writes nothing.
        /// </summary>
        public override void Encode(List<MelderiaEvent> eventList, Stream s)
        {
            foreach (MelderiaEvent ne in eventList)
            {
                ne.EncodeLegacy(s);

                if (isCancel)
                {
                    break;
                }
            }
        }

        public override void ResetState()
        {
        }

        /// <summary>
        /// The timestamp is converted from Java time and accepted for years 2008 through 2099; any
        /// exception from the conversion counts as invalid, as does a null event.
        /// </summary>
        public bool IsValidEventDateTime(MelderiaEvent ne)
        {
            bool isValid = false;

            if (ne != null)
            {
                try
                {
                    DateTime d = DateTimeHelper.JavaTimeToDateTime(ne.TimeStamp);

                    // valid bw
                    if ((d.Year >= 2008) && (d.Year < 2100))
                        isValid = true;
                }
                catch (Exception)
                {
                    isValid = false;
                }
            }

            return isValid;
        }
    }

    /// <summary>
    /// Alarm notification emergency event. No Button timing info
    /// </summary>
    public class MelderiaEmergencyEvent : MelderiaEvent
    {
        public const int EV_TYPE = 16;

        // body params:
        public int SrcId;
        public int TgtId;

        /// <summary>
        /// The body is six bytes: source id then target id, each as an unsigned 24-bit value.
        /// </summary>
        public override void EncodeBody(Stream os)
        {
            Trident.ByteShift.PutUint24InBuf(SrcId, os);
            Trident.ByteShift.PutUint24InBuf(TgtId, os);
        }

        public override void DecodeBody(Stream ios)
        {
            SrcId = Trident.ByteShift.GetUint24FromBuf(ios);
            TgtId = Trident.ByteShift.GetUint24FromBuf(ios);
        }

        public override string Details
        {
            get
            {
                // Only the source id goes into the details text; the target id is not shown.
                return string.Format(Translator.Lang.GetString("@MelderiaEmergencyEvent_KEY_1"), SrcId.ToString());
            }
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.GetString("@MelderiaEmergencyEvent_KEY_2");
            }
        }

        public override int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }
    }// MelderiaEmergencyEvent

    public class MelderiaAlertNotificationEmailFailedEvent : MelderiaEvent
    {
        public const int EV_TYPE = 14;
        public SytaDor.smtp.MelderiaSmtpFailureTypes failureType;
        public int controllerFaultTriggerIndex;
        public string notificationTitle = "";

        /// <summary>
        /// Translated once when the instance is created, so Title keeps the language in effect at
        /// construction.
        /// </summary>
        private string EVENT_TITLE = Translator.Lang.GetString("@MelderiaAlertNotificationEmailFailedEvent_KEY_1");

        public override string Details
        {
            get
            {
                return String.Format(Translator.Lang.GetString("@MelderiaAlertNotificationEmailFailedEvent_KEY_2"),
                    notificationTitle, failureType, SytaDor.AlertsAlarms.ControllerAlertExtension.Description(controllerFaultTriggerIndex));
            }
        }

        public override int EventType { get { return EV_TYPE; } }

        /// <summary>
        /// The body is the length-prefixed title string, then one byte each for failure type and
        /// trigger index; casting to byte keeps only the low eight bits.
        /// </summary>
        public override void EncodeBody(Stream os)
        {
            StringByteShift.PutString(notificationTitle, os);
            os.WriteByte((byte)failureType);
            os.WriteByte((byte)controllerFaultTriggerIndex);
        }

        public override void DecodeBody(Stream ios)
        {
            notificationTitle = StringByteShift.GetString(ios);

            // At end of stream ReadByte gives -1, which becomes a failure type of -1 and a trigger
            // index of -1.
            int val = ios.ReadByte();
            failureType = (SytaDor.smtp.MelderiaSmtpFailureTypes)val;
            controllerFaultTriggerIndex = (int)ios.ReadByte();
        }

        public override string Title { get { return EVENT_TITLE; } }
    }
}
