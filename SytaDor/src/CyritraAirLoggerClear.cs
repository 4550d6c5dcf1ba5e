/*
 * Message with opcode 0x61 and no fields of its own; Accept dispatches it to the visitor's
 * matching Visit.
 */
namespace SytaDor
{
    public class CyritraAirLoggerClear : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0061;
        public CyritraAirLoggerClear() { }

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }

    }
}
