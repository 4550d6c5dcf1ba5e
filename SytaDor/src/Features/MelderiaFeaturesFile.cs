using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Trident;
using SytaDor.Util;
using SytaDor.Features.Flex;

namespace SytaDor.Features
{
    /// <summary>
    /// Parses the MELDERIA feature file
    /// </summary>
    public class MelderiaFeaturesFile
    {
        // MELDERIA Feature File Constants
        private const int MAGIC_NUMBER = 47786;
        private const long LARGEST_SUPPORTED_FILE_VERSION_NUMBER = 256L;

        /// <summary>
        /// A set of Properties for each feature that may be enabled for the radio
        /// </summary>
        public MelderiaFeatureProperties Properties;

        /// <summary>
        /// The maximum file version number which can be parsed by this class
        /// </summary>
        public long VersionNumber = LARGEST_SUPPORTED_FILE_VERSION_NUMBER;


        /// <summary>
        /// It needs the serial number to properly parse the encoded portion of the file
        /// </summary>
        string serialNumber;

        /// <summary>
        /// Constructor for a MelderiaFeaturesFile
        /// </summary>
        /// <param name="serialNumber">Radio serial number, the same format required by the Device Support Tool (ConnectKit)</param>
        public MelderiaFeaturesFile(string serialNumber)
        {
            VersionNumber = LARGEST_SUPPORTED_FILE_VERSION_NUMBER;
            this.Properties = new MelderiaFeatureProperties();
            this.serialNumber = serialNumber;
        }

        /// <summary>
        /// Parses a Stream into a file containing information about MELDERIA features which are activated for the radio
        /// </summary>
        /// <param name="iStream">A reference to an existing Stream which is open and has the file pointer pointing
        /// to the beginning of the serial number</param>
        /// <param name="isDecodeFromDevice">
        ///     This parameter is needed to be set to "true" when we decode the raw data read from local time.dat file. 
        ///     Otherwise, it should always be "false".
        ///     For the local time.dat file, hash checksum portion is encoded using the data array 
        ///     written to Trident PT radio, instead of that received from it.
        /// </param>
        /// <exception cref="MelderiaFeaturesFileParsingException"/>
        public void Decode(Stream iStream, bool isDecodeFromDevice)
        {
            // Backup input stream items that can only be read forward to use CRC at end
            MemoryStream bkStream = new MemoryStream();

            // Read and parse the Magic Number
            int magicNumber = ByteShift.GetUint16(iStream);
            // The header CRC is computed over the bytes as they were read, so each field is copied
            // into the backup in file order before it is checked.
            ByteShift.PutUint16(magicNumber,bkStream);

            // Checked after the copy, so a bad magic number stops parsing before any further bytes
            // are consumed.
            if (!magicNumber.Equals(MAGIC_NUMBER))
            {
                throw new MelderiaFeaturesFileParsingException(MelderiaFeaturesFileParsingException.ParsingErrorType.MAGIC_NUMBER_PARSING_ERROR);
            }

            // Read and parse the File Version
            VersionNumber = ByteShift.GetUint32(iStream);
            ByteShift.PutUint32(VersionNumber,bkStream);

            // Versions up to and including 256 are accepted; the parsed value replaces the default
            // set in the constructor.
            if (VersionNumber > LARGEST_SUPPORTED_FILE_VERSION_NUMBER)
            {
                throw new MelderiaFeaturesFileParsingException(MelderiaFeaturesFileParsingException.ParsingErrorType.FILE_VERSION_NOT_PARSABLE);
            }

            // Read and parse the Header Length for CRC Check
            int headerLen = ByteShift.GetUint16(iStream);
            ByteShift.PutUint16(headerLen,bkStream);

            // The header CRC covers only the magic number, version and body length, 8 bytes in
            // all, and not the CRC field itself.
            int computedHeaderCrc = ByteShift.GetCrc16CCITT(bkStream.ToArray());
            int fileHeaderCrc = ByteShift.GetUint16(iStream);

            if (!computedHeaderCrc.Equals(fileHeaderCrc))
            {
                throw new MelderiaFeaturesFileParsingException(MelderiaFeaturesFileParsingException.ParsingErrorType.HEADER_CRC_FAILED);
            }

            // Put the header CRC back into the backup
            ByteShift.PutUint16(fileHeaderCrc,bkStream);

            // Parse the rest of the file
            byte[] bodyPart;
            try
            {
                // The field read as the header length is really the body length that follows the
                // header CRC; the encoder writes the features length there.
                bodyPart = new byte[headerLen];
                // A short read is not detected here; a truncated body is caught by the file CRC or
                // by the property decode.
                iStream.Read(bodyPart, 0, headerLen);
                bkStream.Write(bodyPart, 0, bodyPart.Length);

                // Feed the parsed properties into the Properties Dictionary
                Properties.Decode(bodyPart,serialNumber,isDecodeFromDevice);

                // Check if the serial number in the MELDERIA Features File matches the one that was already set for this object
                MelderiaFeature serNum = null;
                // The file must carry the serial number and it must match the one given to the
                // constructor exactly; a missing entry is treated as a mismatch.
                Properties.PropertiesDict.TryGetValue(MelderiaFeatureKey.XrcXrtMoxaSerialNumber, out serNum);
                if (serNum == null || !serNum.DisplayVal.Equals(this.serialNumber))
                {
                    throw new MelderiaFeaturesFileParsingException(MelderiaFeaturesFileParsingException.ParsingErrorType.SERIAL_MISMATCH);
                }
            }
            catch (MelderiaFeaturesFileParsingException)
            {
                // Rethrow parsing errors unchanged so that a serial mismatch is not reported as a
                // length error.
                throw;
            }
            catch (Exception)
            {
                // Any other failure while reading or decoding the body is reported as a wrong file
                // length.
                throw new MelderiaFeaturesFileParsingException(MelderiaFeaturesFileParsingException.ParsingErrorType.FILE_LENGTH_WRONG);
            }

            // Compute the File CRC
            int computedCrc = ByteShift.GetCrc16CCITT(bkStream.ToArray());
            // The trailing CRC covers everything before it: header fields, header CRC and body.
            int fileCrc = ByteShift.GetUint16(iStream);

            if (!computedCrc.Equals(fileCrc))
            {
                throw new MelderiaFeaturesFileParsingException(MelderiaFeaturesFileParsingException.ParsingErrorType.FILE_CRC_FAILED);
            }
        }

        /// <summary>
        /// Encode into stream 
        /// </summary>
        /// <param name="oStream">Out Stream. i.e. memory stream.</param>
        /// <param name="isEncodeToDevice"> 
        ///     This parameter is needed to be set to "true" when we encode to the local time.dat file. 
        ///     Otherwise, it should always be "false".
        ///     For the local time.dat file, hash checksum portion is encoded using the data array 
        ///     written to Trident PT radio, instead of that received from it.
        /// </param>
        public void Encode(Stream oStream, bool isEncodeToDevice)
        {
            // must compute length and crc...
            MemoryStream bkStream = new MemoryStream();

            // The layout mirrors Decode: magic (2 bytes), version (4), body length (2), header CRC
            // (2), body, file CRC (2).
            ByteShift.PutUint16(MAGIC_NUMBER, bkStream);
            ByteShift.PutUint32(VersionNumber, bkStream);

            byte[] features = Properties.Encode(serialNumber, isEncodeToDevice);            
            // The length is written as 16 bits, so a body longer than 65535 bytes cannot be
            // described correctly.
            ByteShift.PutUint16(features.Length, bkStream);

            int computedHeaderCrc = ByteShift.GetCrc16CCITT(bkStream.ToArray());
            ByteShift.PutUint16(computedHeaderCrc, bkStream);

            bkStream.Write(features, 0, features.Length);

            // This CRC is taken after the header CRC and body are appended, matching the range
            // Decode checks.
            int computedCrc = ByteShift.GetCrc16CCITT(bkStream.ToArray());
            ByteShift.PutUint16(computedCrc, bkStream);

            oStream.Write(bkStream.ToArray());
        }
    }

    /// <summary>
    /// Oops, can't parse today!!
    /// The fault is not in ourselves, but in our dotNet stars that we are underlings...
    /// </summary>
    public class MelderiaFeaturesFileParsingException : System.Exception
    {
        public enum ParsingErrorType
        {
            MAGIC_NUMBER_PARSING_ERROR,
            HEADER_CRC_FAILED,
            FILE_CRC_FAILED,
            FILE_VERSION_NOT_PARSABLE,
            FILE_LENGTH_WRONG,
            SERIAL_MISMATCH
        }

        /// <summary>
        /// More info about why the parsing failed
        /// </summary>
        public ParsingErrorType ErrorType { get; private set; }

        /// <summary>
        /// A more friendly message in lieu of the type of exception
        /// </summary>
        public override string Message
        {
            get
            {
                return ErrorType.Description();
            }
        }

        /// <summary>
        /// Constructor which sets ErrorType
        /// </summary>
        /// <param name="errorType">See MelderiaFeaturesFileParsingException.ErrorType</param>
        public MelderiaFeaturesFileParsingException(ParsingErrorType errorType)
        {
            ErrorType = errorType;
        }
    }

    /// <summary>
    /// Extension takes the place of a Resource String file for multi-lingual descriptions
    /// </summary>
    public static class MelderiaFeaturesFileParsingErrorTypeExt
    {
        /// <summary>
        /// A friendly description of the parsing error type
        /// </summary>
        /// <param name="errorType">The parse exception reason</param>
        public static string Description(this MelderiaFeaturesFileParsingException.ParsingErrorType errorType)
        {
            string description = string.Empty;
            switch (errorType)
            {
                case MelderiaFeaturesFileParsingException.ParsingErrorType.MAGIC_NUMBER_PARSING_ERROR:
                case MelderiaFeaturesFileParsingException.ParsingErrorType.HEADER_CRC_FAILED:
                case MelderiaFeaturesFileParsingException.ParsingErrorType.FILE_CRC_FAILED:
                case MelderiaFeaturesFileParsingException.ParsingErrorType.FILE_LENGTH_WRONG:
                    // All structural failures share one message, so the user only learns that the
                    // file is corrupted.
                    description = Translator.Lang.GetString("@MelderiaFeaturesFile_Corrupted_File");
                    break;
                case MelderiaFeaturesFileParsingException.ParsingErrorType.SERIAL_MISMATCH:
                    description = Translator.Lang.GetString("@MelderiaFeaturesFile_SerialMismatch");
                    break;
                case MelderiaFeaturesFileParsingException.ParsingErrorType.FILE_VERSION_NOT_PARSABLE:
                    description = Translator.Lang.GetString("@MelderiaFeaturesFile_Unsupported_File_Version");
                    break;
            }
            // An error type not listed here yields an empty message.
            return description;
        }
    }
}
