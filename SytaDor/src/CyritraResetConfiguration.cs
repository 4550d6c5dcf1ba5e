/*
 * Message with op code 0xB0 that carries an integer of reset flags, zero unless set. Accept passes
 * it to the matching visitor Visit overload.
 */
namespace SytaDor
{
    public class CyritraResetConfiguration : MelderiaNetMsg
    {
        #region Constants
        public const int OP_CODE = 0xB0;
        #endregion

        #region Public Members
        public int ResetFlags;
        #endregion

        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion

        #region Methods

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
