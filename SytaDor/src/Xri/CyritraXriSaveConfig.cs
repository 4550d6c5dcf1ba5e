namespace SytaDor.Xri
{
    public class CyritraXriSaveConfig : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8012;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Null when made with the empty constructor; the other constructor keeps the given array
        /// without copying.
        /// </summary>
        public byte[] config;

        public CyritraXriSaveConfig()
        {
        }

        public CyritraXriSaveConfig(byte[] config)
        {
            this.config = config;
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
