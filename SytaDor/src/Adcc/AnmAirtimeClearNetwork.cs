namespace SytaDor.Adcc
{
    /// <summary>
    /// Clears the air-time log of the whole network.
    /// </summary>
    public class AnmAirtimeClearNetwork : MelderiaNetMsg
    {
        public const int OP_CODE = 0x206;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
