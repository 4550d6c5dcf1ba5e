namespace SytaDor
{
    public class CyritraProperties : MelderiaNetMsg
    {
        public const int OP_CODE = 0x5B;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// The uploaded properties-change file to apply; the controller answers with the same
        /// message, telling whether the change takes effect only after it reboots.
        /// </summary>
        public string FileName = "";
        public bool IsRebootRequired;

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
