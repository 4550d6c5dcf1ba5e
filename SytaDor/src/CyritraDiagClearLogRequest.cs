/*
 * A field-less message known only by its fixed OP_CODE; Accept calls the visitor's matching Visit
 * overload.
 */
namespace SytaDor
{
    public class CyritraDiagClearLogRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xCA;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
