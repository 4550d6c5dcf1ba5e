/*
 * Message that reuses CyritraKeyupRtd's contents and behaviour but is identified by op code 0x47.
 */
namespace SytaDor.rtd
{
    public class CyritraUnkeyRtd : CyritraKeyupRtd
    {
        #region Constants
        public const int OP_CODE = 0x47;

        #endregion
        #region Properties
        public override int OpCode { get { return OP_CODE; } }
        #endregion
    }
}
