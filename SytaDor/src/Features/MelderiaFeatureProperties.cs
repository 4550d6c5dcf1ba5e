/*
 * Holds a feature set keyed by feature key and converts it to and from encrypted bytes. Decode
 * picks the on-device or in-file crypto by flag, decrypts, reads the bytes as ISO-8859-1 text and
 * replaces PropertiesDict with the parsed features. Encode writes each feature's key-value text
 * plus CRLF, converts to ISO-8859-1 and encrypts, so a round trip needs the same serial number and
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SytaDor.Encryption;

namespace SytaDor.Features {
    public class MelderiaFeatureProperties {
        public Dictionary<MelderiaFeatureKey, MelderiaFeature> PropertiesDict { get; set; }

        private Encoding utf32 = Encoding.UTF32;
        private Encoding iso88591 = Encoding.GetEncoding(MelderiaFeatureProperties.PROPERTY_ENCODING_TYPE);

        public MelderiaFeatureProperties() {
            PropertiesDict = new Dictionary<MelderiaFeatureKey, MelderiaFeature>();
        }

        public MelderiaFeatureProperties(MelderiaFeatureProperties props) {
            // Copies the entries into a new dictionary; the feature objects themselves stay shared
            // with props.
            PropertiesDict = new Dictionary<MelderiaFeatureKey, MelderiaFeature>(props.PropertiesDict);
        }

        public void Decode(byte[] payload, string serialNumber, bool isDecodeFromDevice) {
            MelderiaAesCrypto ffCrypto = null;
            if (isDecodeFromDevice) {
                ffCrypto = new MelderiaFfCryptoOnDevice(serialNumber);
            }
            else {
                ffCrypto = new MelderiaFfCryptoInFile(serialNumber);
            }

            payload = ffCrypto.Decrypt(payload);

            // Each ISO-8859-1 byte maps to exactly one character, so the text length equals the
            // payload length.
            string codedString = utf32.GetString(Encoding.Convert(iso88591, utf32, payload));

            MelderiaFeatureFactory factory = new MelderiaFeatureFactory();
            // Decoded features are all marked not legacy-activated, since the optional flag is
            // left false.
            PropertiesDict = factory.GetFeaturesFromMelderiaPropStr(codedString);
        }

        public byte[] Encode(string serialNumber, bool isEncodeToDevice) {
            MelderiaAesCrypto ffCrypto = null;
            if (isEncodeToDevice) {
                ffCrypto = new MelderiaFfCryptoOnDevice(serialNumber);
            }
            else {
                ffCrypto = new MelderiaFfCryptoInFile(serialNumber);
            }

            // Characters outside ISO-8859-1 become '?' under the encoding's default replacement
            // fallback.
            byte[] payload = iso88591.GetBytes(Encode());
            payload = ffCrypto.Encrypt(payload);
            return payload;
        }

        private const string PROPERTY_ENCODING_TYPE = "iso-8859-1";
        private const string ROW_SEPERATOR = "\r\n";

        public string Encode() {
            StringBuilder sb = new StringBuilder();
            foreach (MelderiaFeature row in PropertiesDict.Values) {
                sb.Append(row.ToKvp());
                sb.Append(MelderiaFeatureProperties.ROW_SEPERATOR);
            }
            return sb.ToString();
        }
    }
}
