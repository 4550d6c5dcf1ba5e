/*
 * Message with op code 0x8004 that carries a file as a raw byte array; the one-argument
 * constructor stores the given array reference, and the parameterless one leaves File null.
 */
namespace SytaDor.Xri
{
    public class CyritraXriFileTypePromptSave : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8004;
        public byte[] File;
        public CyritraXriFileTypePromptSave() { }
        public CyritraXriFileTypePromptSave( byte[] file)
        {
            File = file;
        }
        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
