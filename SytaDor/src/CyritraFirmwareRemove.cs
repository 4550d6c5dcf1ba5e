/*
 * A message carrying one FileName string, empty by default, under a fixed OP_CODE; Accept calls
 * the visitor.
 */
namespace SytaDor
{
    public class CyritraFirmwareRemove : MelderiaNetMsg
    {
        public const int OP_CODE = 0x39;

        public override int OpCode { get { return OP_CODE; } }

        public string FileName = "";

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
