using System.Collections.Generic;

namespace SollaTra.XRI.DeviceControl
{
    /// <summary>
    /// The XRI's voice prompts: the prompt's file name on the XRI (the key the prompt requests
    /// carry) and the text that names it.
    /// </summary>
    public static class VoicePrompt
    {
        public static Dictionary<string, string> GetVoicePromptDic()
        {
            return new Dictionary<string, string>
            {
                { "welcome", Translator.Lang.GetString("@Xri_VoicePrompt_Name_Welcome") },
                { "enter_number", Translator.Lang.GetString("@Xri_VoicePrompt_Name_EnterNumber") },
                { "invalid_number", Translator.Lang.GetString("@Xri_VoicePrompt_Name_InvalidNumber") },
                { "call_connecting", Translator.Lang.GetString("@Xri_VoicePrompt_Name_CallConnecting") },
                { "call_busy", Translator.Lang.GetString("@Xri_VoicePrompt_Name_CallBusy") },
                { "call_ended", Translator.Lang.GetString("@Xri_VoicePrompt_Name_CallEnded") }
            };
        }
    }
}
