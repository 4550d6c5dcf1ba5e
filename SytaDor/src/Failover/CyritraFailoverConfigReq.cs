/*
 * Request message with no payload and op code 0xAB. It reports that code and passes itself to the
 * visitor's Visit overload for this type.
 */
namespace SytaDor.Failover
{
    public class CyritraFailoverConfigReq : MelderiaNetMsg
    {
        #region Constants
        public const int OP_CODE = 0xAB;
        #endregion

        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion

        #region Methods
        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
