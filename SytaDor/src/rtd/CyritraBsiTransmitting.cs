/*
 * Message derived from MelderiaRtdMsg, op code 0x66, carrying a single BsiTransmitting flag that
 * defaults to false and passing itself to a visitor.
 */
namespace SytaDor.rtd
{
    public class CyritraBsiTransmitting : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x66;

        public bool BsiTransmitting;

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
