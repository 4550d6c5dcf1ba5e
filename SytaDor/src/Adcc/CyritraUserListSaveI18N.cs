/*
 * Subclass of CyritraUserListResponseI18N that overrides only the opcode and the visitor dispatch,
 * so it carries the fields that base defines.
 */
using Trident;


namespace SytaDor.Adcc
{
    public class CyritraUserListSaveI18N : CyritraUserListResponseI18N
    {
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// The OR gives 0x8202.
        /// </summary>
        public const int OP_CODE = (0x8200 | 0x02);//used to request XRC to save the UserList.
    }
}
