/*
 * A field-less message identified by its fixed OP_CODE; Accept dispatches it to the visitor's
 * matching Visit overload.
 */
namespace SytaDor
{
    public class CyritraDiagFileListResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0xCB;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
