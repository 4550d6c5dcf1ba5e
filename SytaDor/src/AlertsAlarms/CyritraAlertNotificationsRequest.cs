/*
 * Request message with no payload and op code 0xA1. It only reports that code and passes itself to
 * a visitor.
 */
namespace SytaDor.AlertsAlarms
{
    public class CyritraAlertNotificationsRequest : MelderiaNetMsg
    {
        #region Constants
        public const int OP_CODE = 0xA1;
        #endregion

        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion

        #region Methods
        public override void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
        #endregion
    }
}
