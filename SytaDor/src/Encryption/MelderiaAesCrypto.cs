using System.Security.Cryptography;
using System.Text;

namespace SytaDor.Encryption
{
    /// <summary>
    /// AES in CBC mode with PKCS7 padding. The key is the SHA-256 of the key text followed by the
    /// device serial number, cut to the key size.
    /// </summary>
    public class MelderiaAesCrypto
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public MelderiaAesCrypto(int keySizeBytes, string keyText, string serialNumber, byte[] iv)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(keyText + serialNumber));
                key = new byte[keySizeBytes];
                System.Array.Copy(hash, key, keySizeBytes);
            }
            this.iv = iv;
        }

        public byte[] Encrypt(byte[] data)
        {
            using (Aes aes = Create())
            using (ICryptoTransform t = aes.CreateEncryptor())
            {
                return t.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Create())
            using (ICryptoTransform t = aes.CreateDecryptor())
            {
                return t.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private Aes Create()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;
            return aes;
        }
    }
}
