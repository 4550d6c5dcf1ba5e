/*
 * Maps each repeater diagnostic type to the translated label of its measurement unit. Types that
 * share a unit are grouped so one key serves all of them. Types not named in the switch get an
 * empty string, not null, so the result can be appended to a reading without a check.
 */
using System.Text;
using SytaDor.Util;

namespace SytaDor.AlertsAlarms
{
    #region Extension method

    public static class RptrAlarmDiagnosticExtension
    {
        /// <summary>
        /// Get the unit display description (i.e. Degree, dBm..) of repeater alarm diagnostic type.
        /// </summary>
        /// <param name="type">DiagnosticType</param>
        /// <returns></returns>
        public static string UnitDescription(this DiagnosticType type)
        {
            string unitDescription = string.Empty;

            // Stacked case labels share one lookup. Both temperatures use one key and the two
            // power readings another. Five voltages, one frequency and six currents (four PA
            // currents, DC and modem) each use their group's key.
            switch (type)
            {
                case DiagnosticType.ModemTemperature:
                case DiagnosticType.PaTemperature:
                    unitDescription = Translator.Lang.GetString("@RepeaterAlarm_Diagnostic_Temerature_Unit");
                    break;

                case DiagnosticType.PaOutputPower:
                case DiagnosticType.TransmitPower:
                    unitDescription = Translator.Lang.GetString("@RepeaterAlarm_Diagnostic_Power_Unit");
                    break;

                case DiagnosticType.ControlVoltage:
                case DiagnosticType.ModemVoltage:
                case DiagnosticType.PaVoltage:
                case DiagnosticType.AcVoltage:
                case DiagnosticType.ExternalBatteryVoltage:
                    unitDescription = Translator.Lang.GetString("@RepeaterAlarm_Diagnostic_Voltage_Unit");
                    break;

                case DiagnosticType.TransmitFrequency:
                    unitDescription = Translator.Lang.GetString("@RepeaterAlarm_Diagnostic_Frequency_Unit");
                    break;

                case DiagnosticType.PaCurrent1:
                case DiagnosticType.PaCurrent2:
                case DiagnosticType.PaCurrent3:
                case DiagnosticType.PaCurrent4:
                case DiagnosticType.DcCurrent:
                case DiagnosticType.ModemCurrent:
                    unitDescription = Translator.Lang.GetString("@RepeaterAlarm_Diagnostic_Current_Unit");
                    break;

                // Any other DiagnosticType, including undefined values cast to the enum, lands
                // here and yields no unit.
                default:
                    unitDescription = string.Empty;
                    break;
            }

            return unitDescription;
        }
    }

    #endregion

}
