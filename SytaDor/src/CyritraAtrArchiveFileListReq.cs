/*
 * Request message with op code 0x2 and no payload fields; it only identifies itself and routes
 * itself to a visitor.
 */
using Trident;

namespace SytaDor
{
    public class CyritraAtrArchiveFileListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x2;

        public CyritraAtrArchiveFileListReq()
        {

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
