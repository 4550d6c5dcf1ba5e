/*
 * Extension method that gives each CLL result code a translated description. Eight server-side
 * failure codes share one server-error text, and every other listed code has its own text.
 */
namespace SytaDor.Features.Cll
{
    public static class CllCodeExt
    {
        #region Methods
        public static string Description(this MSI.CllCode code)
        {
            // Starts from the unknown text, so any enum value not listed below, or an integer cast
            // to the enum, still gets a description.
            string description = Translator.Lang.GetString("@CllInterface_CLL_UNKNOWN");
            switch (code)
            {
                // These case labels fall through to one assignment. For example,
                // CLL_SERVER_TIMEOUT and CLL_SERVER_INTERNAL_ERROR both produce the same
                // server-error string.
                case MSI.CllCode.CLL_SERVER_CONNECTION_ERROR:
                case MSI.CllCode.CLL_SERVER_RESPONSE_ERROR:
                case MSI.CllCode.CLL_SERVER_REQUEST_ERROR:
                case MSI.CllCode.CLL_SERVER_TIMEOUT:
                case MSI.CllCode.CLL_SERVER_UNAVAILABLE:
                case MSI.CllCode.CLL_SERVER_INVALID_DATA:
                case MSI.CllCode.CLL_SERVER_AUTHENTICATION_ERROR:
                case MSI.CllCode.CLL_SERVER_INTERNAL_ERROR:
                    description = Translator.Lang.GetString("@CllInterface_CLL_SERVER_ERROR");
                    break;
                case MSI.CllCode.CLL_DEVICEID_MISMATCH:
                    description = Translator.Lang.GetString("@CllInterface_CLL_DEVICEID_MISMATCH");
                    break;
                case MSI.CllCode.CLL_ERROR:
                    description = Translator.Lang.GetString("@CllInterface_CLL_ERROR");
                    break;
                case MSI.CllCode.CLL_NO_LICENSE_AVAILABLE:
                    description = Translator.Lang.GetString("@CllInterface_CLL_NO_LICENSE_AVAILABLE");
                    break;
                case MSI.CllCode.CLL_SUCCESS:
                    description = Translator.Lang.GetString("@CllInterface_CLL_SUCCESS");
                    break;
            }
            return description;
        }
        #endregion
    }
}
