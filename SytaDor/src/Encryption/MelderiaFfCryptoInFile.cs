/*
 * Builds an AES crypto object from a fixed static key string, a 32-byte key size, a 16-byte IV
 * array and the caller's serial number.
 */
namespace SytaDor.Encryption
{
    public class MelderiaFfCryptoInFile : MelderiaAesCrypto
    {
        private static string FF_KEY = "FF_KEY_PLACEHOLDER";
        private static byte[] FF_IV = new byte[16];
        private const int KEY_SIZE_BYTES = 32;

        public MelderiaFfCryptoInFile(string serialNumber)
            :
            base(KEY_SIZE_BYTES, FF_KEY, serialNumber, FF_IV)
        {
        }
    }
}
