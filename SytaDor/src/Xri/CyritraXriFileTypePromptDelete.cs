namespace SytaDor.Xri
{
    public class CyritraXriFileTypePromptDelete : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8005;

        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Voice prompt file name; starts as an empty string, not null.
        /// </summary>
        public string VoicePromptFileName = "";

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
