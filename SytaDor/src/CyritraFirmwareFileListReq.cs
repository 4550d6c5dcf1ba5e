/*
 * Message with opcode 0x36 and no fields; Accept dispatches it to the visitor's Visit overload.
 */
namespace SytaDor
{
    public class CyritraFirmwareFileListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0036;
        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
