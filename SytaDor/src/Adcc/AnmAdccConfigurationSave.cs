namespace SytaDor.Adcc
{
    /// <summary>
    /// Saves the ADCC configuration, an AdccConfiguration payload.
    /// </summary>
    public class AnmAdccConfigurationSave : MelderiaNetMsg
    {
        public const int OP_CODE = 0x205;

        public override int OpCode { get { return OP_CODE; } }

        public byte[] config;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
