/*
 * Turns controller alert codes into display text and lists the alerts each application type
 * supports. The integer overload checks the value against the ControllerAlert enum and falls back
 * to a hex placeholder string. The enum overload branches on AppIdentifier.Instance.AppType and
 * delegates to a per-type switch for XRC or XRT. Both switches end in the same fallback, so an
 * undefined value cast into the enum still yields text. Results depend on the shared AppIdentifier
 * singleton at call time, so the same alert can read differently under each application type.
 */
using System;
using System.Collections.Generic;
using SytaDor.Util;
using SytaDor.Util.ComEnum;

namespace SytaDor.AlertsAlarms
{
    public static class ControllerAlertExtension
    {
        /// <summary>
        /// Formats the code as hex with at least two digits after a 0x prefix: 10 gives 0x0A, 300
        /// gives 0x12C, and -1 gives 0xFFFFFFFF.
        /// </summary>
        public static string AlertCodeStr(int alertCode)
        {
            System.Text.StringBuilder outstr = new System.Text.StringBuilder();
            outstr.Append("0x");
            outstr.Append(String.Format("{0:X2}", alertCode));
            return outstr.ToString();
        }

        #region  Strings
        /// <summary>
        /// This is a plain static method rather than an extension, so it must be called through the
        /// class name.
        /// </summary>
        public static string Description(int val)
        {
            string res = String.Empty;
            // Enum.IsDefined accepts only declared members, so any value that is not exactly one
            // member takes the fallback branch.
            if (Enum.IsDefined(typeof(ControllerAlert), val))
            {
                res = Description((ControllerAlert)val);
            }
            else
            {
                // Unknown codes get a translated format string filled with the value as at least
                // two uppercase hex digits and no 0x prefix; for example, 26 becomes 1A.
                res = String.Format(Translator.
                    Lang.GetString("@AlertAlarmNameManager_KEY_1"),
                     val.ToString("X2"));
            }
            return res;
        }
        #endregion

        /// <summary>
        /// Get the valid values of ControllerAlert according to the specific APP type. 
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ControllerAlert> GetValues()
        {
            // A new list is built on each call, so callers may change the result without affecting
            // later calls. Any application type other than XRC or XRT gets an empty list.
            List<ControllerAlert> returnAlerts = new List<ControllerAlert>();

            // XRC lists nine alerts. The XRT branch below lists five of them and leaves out
            // ControlChannelLost, RepeaterAlarmDetected, EmergencyConfigError and
            // RepeaterConnectPlusModeError.
            if (AppIdentifier.Instance.AppType == DeviceTypeEnum.XRC)
            {
                returnAlerts.Add(ControllerAlert.ControlChannelLost);
                returnAlerts.Add(ControllerAlert.RepeaterAlarmDetected);
                returnAlerts.Add(ControllerAlert.RemoteSiteConnectionLost);
                returnAlerts.Add(ControllerAlert.SecondaryControllerActive);
                returnAlerts.Add(ControllerAlert.SecondaryControllerMissing);
                returnAlerts.Add(ControllerAlert.EmergencyConfigError);
                returnAlerts.Add(ControllerAlert.SystemHealthWarning);
                returnAlerts.Add(ControllerAlert.SystemHealthIssue);
                returnAlerts.Add(ControllerAlert.RepeaterConnectPlusModeError);
            }
            else if (AppIdentifier.Instance.AppType == DeviceTypeEnum.XRT)
            {
                returnAlerts.Add(ControllerAlert.RemoteSiteConnectionLost);
                returnAlerts.Add(ControllerAlert.SecondaryControllerActive);
                returnAlerts.Add(ControllerAlert.SecondaryControllerMissing);
                returnAlerts.Add(ControllerAlert.SystemHealthWarning);
                returnAlerts.Add(ControllerAlert.SystemHealthIssue);
            }

            return returnAlerts;
        }

        /// <summary>
        /// Convert current enumerator to its corresponding description. 
        /// The description could be varied from different platform. 
        /// </summary>
        /// <param name="alert"></param>
        /// <returns></returns>
        public static string Description(this ControllerAlert alert)
        {
            string description = string.Empty;

            // Application types other than XRC and XRT match neither branch and get an empty
            // string, not the hex fallback.
            if (AppIdentifier.Instance.AppType == DeviceTypeEnum.XRC)
            {
                description = GetXrcDescription(alert);
            }
            else if (AppIdentifier.Instance.AppType == DeviceTypeEnum.XRT)
            {
                description = GetXrtDescription(alert);
            }

            return description;
        }

        public static string GetXrcDescription(this ControllerAlert alert)
        {
            string description = string.Empty;

            switch (alert)
            {
                case ControllerAlert.ControlChannelLost:
                    description = Translator.Lang.GetString("@ControlChannelLost");
                    break;

                case ControllerAlert.RepeaterAlarmDetected:
                    description = Translator.Lang.GetString("@RepeaterAlarmDetected");
                    break;

                case ControllerAlert.RemoteSiteConnectionLost:
                    description = Translator.Lang.GetString("@RemoteSiteConnectionLost");
                    break;

                case ControllerAlert.SecondaryControllerActive:
                    description = Translator.Lang.GetString("@SecondaryControllerActive");
                    break;

                case ControllerAlert.SecondaryControllerMissing:
                    description = Translator.Lang.GetString("@SecondaryControllerMissing");
                    break;

                case ControllerAlert.EmergencyConfigError:
                    description = Translator.Lang.GetString("@EmergencyConfigError");
                    break;

                case ControllerAlert.SystemHealthWarning:
                    description = Translator.Lang.GetString("@SystemHealthWarning");
                    break;

                case ControllerAlert.SystemHealthIssue:
                    // The looked-up text is run through string.Format with string.Empty, so any
                    // {0} placeholder in it is filled with nothing.
                    description = string.Format(Translator.Lang.GetString("@SystemHealthIssue"), string.Empty);
                    break;

                case ControllerAlert.RepeaterConnectPlusModeError:
                    description = Translator.Lang.GetString("@RepeaterConnectPlusModeError");
                    break;

                default:
                    // This is reached by enum values not listed above, including undefined
                    // integers cast to ControllerAlert. The text matches the fallback in
                    // Description(int).
                    description = string.Format(Translator.Lang.GetString("@AlertAlarmNameManager_KEY_1"),
                                                ((int)alert).ToString("X2"));
                    break;
            }

            return description;
        }

        public static string GetXrtDescription(this ControllerAlert alert)
        {
            string description = string.Empty;

            switch (alert)
            {
                // On XRT the two secondary controller alerts below read from gateway keys rather
                // than the controller keys used for XRC.
                case ControllerAlert.RemoteSiteConnectionLost:
                    description = Translator.Lang.GetString("@RemoteSiteConnectionLost");
                    break;

                case ControllerAlert.SecondaryControllerActive:
                    description = Translator.Lang.GetString("@SecondaryGatewayActive");
                    break;

                case ControllerAlert.SecondaryControllerMissing:
                    description = Translator.Lang.GetString("@SecondaryGatewayMissing");
                    break;

                // EmergencyConfigError has text here even though GetValues does not list it for
                // XRT.
                case ControllerAlert.EmergencyConfigError:
                    description = Translator.Lang.GetString("@EmergencyConfigError");
                    break;

                case ControllerAlert.SystemHealthWarning:
                    description = Translator.Lang.GetString("@SystemHealthWarning");
                    break;

                case ControllerAlert.SystemHealthIssue:
                    description = string.Format(Translator.Lang.GetString("@SystemHealthIssue"), string.Empty);
                    break;

                // ControlChannelLost, RepeaterAlarmDetected and RepeaterConnectPlusModeError have
                // no XRT case and fall through to this hex fallback.
                default:
                    description = string.Format(Translator.Lang.GetString("@AlertAlarmNameManager_KEY_1"),
                                                ((int)alert).ToString("X2"));
                    break;
            }

            return description;
        }
    }
}
