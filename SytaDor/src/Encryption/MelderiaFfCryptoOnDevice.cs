/*
 * Binds a 16-byte key size, a fixed key string and a fixed IV to the base crypto class; callers
 * supply only the serial number.
 */
namespace SytaDor.Encryption {
    public class MelderiaFfCryptoOnDevice : MelderiaAesCrypto {
        private static byte[] FF_IV = {
          0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
          0x00, 0x00, 0x00
        };

        private static string FF_KEY = "FF_KEY_PLACEHOLDER";

        private const int KEY_SIZE_BYTES = 16;

        public MelderiaFfCryptoOnDevice(string serialNumber) : base(KEY_SIZE_BYTES, FF_KEY, serialNumber, FF_IV) { }
    }
}
