/*
 * Event type 41 records a failed registration: which kind of id failed, a subscriber id, a group
 * id and an error code. EncodeBody and DecodeBody share one fixed ten-byte layout (type byte, two
 * 32-bit ids, error byte), so the two methods must keep the same field order. Details builds the
 * localized text from SuId and from the error text that the RegistrationErrorReasonExtension class
 * below supplies, which maps each ErrorType to a translation key.
 */
using System;
using System.Text;
using System.IO;

using Trident;
using SytaDor.rsm;

using Translator;

namespace SytaDor.EventLog
{
    public class RegistrationErrorEvent : MelderiaEvent
    {
        public const int EV_TYPE = 41;

        // [0] Type of registration error 0 unknown, 1 Suid, 2 Gid 
        public rsm.RegistrationType registrationType = rsm.RegistrationType.Unknown;

        // [1..4] Id depending on registrationType
        public int SuId { get; set; }

        // [5..8] Id depending on registrationType
        public int GroupId { get; set; }

        // [9] contains a detailed error message.
        public ErrorType errorType = ErrorType.Unknown;

        /// <summary>
        /// Leaves both ids at 0 and both enums at Unknown until DecodeBody or the caller fills
        /// them.
        /// </summary>
        public RegistrationErrorEvent()
        {
        }

        /// <summary>
        /// Gets the event details
        /// </summary>
        public override string Details
        {
            get
            {
                // A SuId of 0 is shown as the translated unknown-id text instead of a number;
                // otherwise the id is printed in decimal, so SuId 1234 becomes the string 1234 as
                // the first argument of the reason format.
                if (SuId == 0)
                {
                    return String.Format(Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_Reason"), Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_SuIdUnknown"), errorType.Description());
                }
                else
                {
                    return String.Format(Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_Reason"), SuId.ToString(), errorType.Description());
                }
            }
        }

        /// <summary>
        /// Writes exactly ten bytes in the order DecodeBody reads them; each enum is cast to a
        /// single byte, so only values from 0 to 255 are kept intact.
        /// </summary>
        public override void EncodeBody(System.IO.Stream os)
        {
            // [0] Type of registration error 0 unknown, 1 Suid, 2 Gid 
            os.WriteByte((byte)registrationType);

            // [1..4] Id depending on registrationType
            ByteShift.PutUint32(SuId, os);

            // [5..8] Id depending on registrationType
            ByteShift.PutUint32(GroupId, os);

            // [9] contains a detailed error message.
            os.WriteByte((byte)errorType);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            // [0] Type of registration error 0 unknown, 1 Suid, 2 Gid 
            int t = ios.ReadByte();
            // A failed read, which returns -1 at the end of the stream, or any value above Gid
            // falls back to Unknown, so registrationType always holds a named value.
            if ((t < 0) | (t > (int)rsm.RegistrationType.Gid))
                registrationType = rsm.RegistrationType.Unknown;
            else
                registrationType = (rsm.RegistrationType)t;

            // [1..4] Id depending on registrationType
            SuId = (int)ByteShift.GetUint32(ios);

            // [5..8] Id depending on registrationType
            GroupId = (int)ByteShift.GetUint32(ios);

            // [9] contains a detailed error message.
            errorType = (ErrorType)ios.ReadByte();
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        /// <summary>
        /// Looks up the localized title in the translation table on every access.
        /// </summary>
        public override string Title
        {
            get
            {
                return Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_Title");
            }
        }
    }

    /// <summary>
    /// Turns an ErrorType into the localized reason text that Details places after the id.
    /// </summary>
    public static class RegistrationErrorReasonExtension
    {
        /// <summary>
        /// Get a verbose description of the issue signalled by any RegistrationErrorEvents
        /// </summary>
        /// <param name="errorType">The error type causing the registration failure</param>
        /// <returns>A string describing the reason for the error</returns>
        public static string Description(this ErrorType errorType)
        {
            string description = string.Empty;
            // Each named ErrorType has its own translation key; any value without a case, such as
            // an undefined byte cast in DecodeBody, gets the same text as Unknown.
            switch (errorType)
            {
                case ErrorType.Unknown:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_Unknown");
                    break;
                case ErrorType.EsnRegistrationExpected:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_EsnRegExpected");
                    break;
                case ErrorType.PsnRegistrationExpected:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_PsnRegExpected");
                    break;
                case ErrorType.InvalidEsnRegistration:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_InvalidEsnReg");
                    break;
                case ErrorType.InvalidPsnRegistration:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_InvalidPsnReg");
                    break;
                case ErrorType.InvalidSuId:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_InvalidSuId");
                    break;
                case ErrorType.InvalidTgId:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_InvalidTgId");
                    break;
                case ErrorType.SuIdNotFound:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_SuIdNotFound");
                    break;
                case ErrorType.TgIdNotFound:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_TgIdNotFound");
                    break;
                case ErrorType.PsnNotFound:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_PsnNotFound");
                    break;
                default:
                    description = Translator.Lang.GetString("@MelderiaRegistrationErrorEvent_Unknown");
                    break;
            }
            return description;
        }
    }

}
