namespace SytaDor
{
    public class CyritraQueueOtaFile : MelderiaNetMsg
    {
        public const int OP_CODE = 0xB2;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The uploaded file (its name in the upload's header) to send to the radios.
        /// </summary>
        public string FileName = "";

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
