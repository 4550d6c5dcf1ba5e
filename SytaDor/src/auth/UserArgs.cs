namespace SytaDor.auth
{
    /// <summary>
    /// The user a connection logs in as, with the password already encrypted both ways
    /// (Trident.ByteShift.EncryptPasswordAscii / EncryptPasswordUtf8).
    /// </summary>
    public class UserArgs
    {
        public string Username { get; set; }
        public string EncryptedPasswordLegacy { get; set; }
        public string EncryptedPassword { get; set; }
    }
}
