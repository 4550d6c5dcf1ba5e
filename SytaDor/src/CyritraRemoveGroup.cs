/*
 * Message with opcode 0x8D that names one group by id.
 */
namespace SytaDor
{
    public class CyritraRemoveGroup : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8D;

        public int groupId;

        public CyritraRemoveGroup() { }

        /// <summary>
        /// Copies only the record's Id; the parameterless constructor leaves groupId at 0.
        /// </summary>
        public CyritraRemoveGroup( MelderiaUnitRecord r )
        {
            this.groupId = r.Id;
        }

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept( IMelderiaNetMsgElementVisitor visitor ) { visitor.Visit( this ); }
    }
}
