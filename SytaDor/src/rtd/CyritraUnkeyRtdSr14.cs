/*
 * Same message as CyritraUnkeyRtd but reports op code 0x8047. The new keyword hides the inherited
 * constant.
 */
namespace SytaDor.rtd
{
    public class CyritraUnkeyRtdSr14 : CyritraUnkeyRtd
    {
        #region Constants
        public new const int OP_CODE = 0x8047;

        #endregion
        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion
    }
}
