/*
 * Message holding a raw configuration byte array under op code 0x204. Accept passes the instance
 * to the visitor's Visit overload for this type.
 */
namespace SytaDor.Adcc
{
    public class AnmAdccConfigurationReturn : MelderiaNetMsg
    {
        #region Constants
        public const int OP_CODE = 0x204;
        #endregion

        #region Public Members
        public byte[] config;
        #endregion

        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion

        #region Methods

        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
