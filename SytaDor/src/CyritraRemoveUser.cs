namespace SytaDor
{
    public class CyritraRemoveUser : MelderiaNetMsg
    {
        public const int OP_CODE = 0x8C;

        /// <summary>
        /// The id that CyritraNewUser gave and that is given back unused.
        /// </summary>
        public int userId;

        public override int OpCode { get { return OP_CODE; } }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
