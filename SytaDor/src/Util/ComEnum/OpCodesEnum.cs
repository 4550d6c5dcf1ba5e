using SytaDor.rtd;

namespace SytaDor.Util.ComEnum
{
    /// <summary>
    /// The opcodes of the real-time display messages, taken from the message classes.
    /// </summary>
    public enum OpCodesEnum
    {
        /// <summary>
        /// Each value is the OP_CODE of its message class, so changing a constant there changes
        /// this enum too.
        /// </summary>
        RTD_Session_KeyUp = CyritraKeyupRtd.OP_CODE,
        RTD_Session_Unkey = CyritraUnkeyRtd.OP_CODE,
        RTD_Resource_Add = CyritraResourceAddedRtd.OP_CODE,
        RTD_Resource_Remove = CyritraResourceRemovedRtd.OP_CODE,
        RTD_Session_New = CyritraNewSessionRtd.OP_CODE,
        RTD_Session_End = CyritraEndSessionRtd.OP_CODE,
        RTD_Session_Update = CyritraSessionStateChange.OP_CODE,
        RTD_Resource_Interference = CyritraInterferenceRtd.OP_CODE,
        RTD_Resource_Alarm = CyritraRptrAlrmRtd.OP_CODE,
        RTD_Resource_ControlChannel = CyritraRtdControlChannelChange.OP_CODE,
        RTD_Session_IdChange = CyritraUpdateSessionId.OP_CODE,
        RTD_Session_Emerg = CyritraEmergencyDeclarer.OP_CODE,
        RTD_Resource_BsiTransmitting = CyritraBsiTransmitting.OP_CODE,
        RTD_Resource_Locked = CyritraRepeaterLockedRtd.OP_CODE
    }
}
