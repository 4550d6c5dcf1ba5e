namespace SytaDor.auth
{
    public class CyritraTokenRequestI18N : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8073;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// All three properties are null until set; nothing here fills them in.
        /// </summary>
        public string Username { get; set; }
        public string EncryptedLegacyPassword { get; set; }
        public string EncryptedPassword { get; set; }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
