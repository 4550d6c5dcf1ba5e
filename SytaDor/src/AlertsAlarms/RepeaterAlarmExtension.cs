/*
 * Produces display strings for repeater alarm codes. Raw integers go through Description(this
 * int), which checks them against the RepeaterAlarm enum and either forwards to the enum switch or
 * formats a hex fallback. AlarmCodeStr renders the code itself as 0x-prefixed hex. Each member
 * listed in the switch maps to one translation key. Any value not listed, including integers cast
 * into the enum, ends in the same fallback string as the integer path. Because both entry points
 * extend int, they appear on every int in files that import this namespace. Unlike the controller
 * alerts, the text here does not depend on the application type.
 */
using System;
using System.Linq;
using System.Text;
using SytaDor.Util;

namespace SytaDor.AlertsAlarms
{
    /// <summary>
    /// The class is static so its methods can be extension methods, and it holds no state.
    /// </summary>
    public static class RepeaterAlarmExtension
    {
        /// <summary>
        /// Extension on any int: 5.AlarmCodeStr() gives 0x05, 255 gives 0xFF and 4096 gives 0x1000,
        /// since X2 sets only a minimum width.
        /// </summary>
        public static string AlarmCodeStr(this int alarmCode)
        {
            // The StringBuilder only joins the fixed 0x prefix and the hex digits, so the result
            // equals "0x" + alarmCode.ToString("X2").
            System.Text.StringBuilder outstr = new System.Text.StringBuilder();
            outstr.Append("0x");
            outstr.Append(String.Format("{0:X2}", alarmCode));
            return outstr.ToString();
        }

        /// <summary>
        /// This shares the name Description with ControllerAlertExtension.Description(int), which
        /// is not an extension. Calling val.Description() on an int binds here, so controller alert
        /// codes must go through that class by name.
        /// </summary>
        public static string Description(this int val)
		{
			string res = String.Empty;
            // IsDefined compares against declared RepeaterAlarm members only, so gaps in the
            // enum's numbering take the fallback branch.
            if (Enum.IsDefined(typeof(RepeaterAlarm), val))
			{
                // The cast makes overload resolution pick Description(this RepeaterAlarm) instead
                // of recursing into this int overload.
                res = Description((RepeaterAlarm)val);
			}
			else
			{
                // This uses a different key from the controller alert fallback. It is filled with
                // the value as at least two uppercase hex digits without 0x; for example, 200
                // becomes C8.
                res = String.Format(Translator.
                    Lang.GetString("@AlertAlarmNameManager_KEY_2"),
                                   val.ToString("X2"));
			}
			return res;
		}

        /// <summary>
        /// Maps each RepeaterAlarm member to a translation key through Translator.Lang, so the text
        /// follows the current language. Unlike ControllerAlertExtension, it does not branch on the
        /// application type.
        /// </summary>
        public static string Description(this RepeaterAlarm alarm)
        {
            // Starts empty, though every path through the switch assigns it, including the
            // default.
            string description = string.Empty;

            // Keys mostly follow the member name with an @ prefix, but several differ. A new
            // member's key has to be checked against the resource entries rather than derived from
            // its name.
            switch (alarm)
            {
                case RepeaterAlarm.TransmitterAlarm:
                    description = Translator.Lang.GetString("@TransmitterAlarm");
                    break;
                case RepeaterAlarm.RxAlarm:
                    description = Translator.Lang.GetString("@RxAlarm");
                    break;
                case RepeaterAlarm.TempAlarm:
                    description = Translator.Lang.GetString("@TempAlarm");
                    break;
                case RepeaterAlarm.ACPowerAlarm:
                    description = Translator.Lang.GetString("@ACPowerAlarm");
                    break;
                case RepeaterAlarm.FanAlarm:
                    description = Translator.Lang.GetString("@FanAlarm");
                    break;
                // The three corruption types for each of the PA, exciter and receiver EEPROMs each
                // have their own key, nine cases in total.
                case RepeaterAlarm.PAEEPROMCorruptionType1:
                    description = Translator.Lang.GetString("@PAEEPROMCorruptionType1");
                    break;
                case RepeaterAlarm.PAEEPROMCorruptionType2:
                    description = Translator.Lang.GetString("@PAEEPROMCorruptionType2");
                    break;
                case RepeaterAlarm.PAEEPROMCorruptionType3:
                    description = Translator.Lang.GetString("@PAEEPROMCorruptionType3");
                    break;
                case RepeaterAlarm.ExciterEEPROMCorruptionType1:
                    description = Translator.Lang.GetString("@ExciterEEPROMCorruptionType1");
                    break;
                case RepeaterAlarm.ExciterEEPROMCorruptionType2:
                    description = Translator.Lang.GetString("@ExciterEEPROMCorruptionType2");
                    break;
                case RepeaterAlarm.ExciterEEPROMCorruptionType3:
                    description = Translator.Lang.GetString("@ExciterEEPROMCorruptionType3");
                    break;
                case RepeaterAlarm.ReceiverEEPROMCorruptionType1:
                    description = Translator.Lang.GetString("@ReceiverEEPROMCorruptionType1");
                    break;
                case RepeaterAlarm.ReceiverEEPROMCorruptionType2:
                    description = Translator.Lang.GetString("@ReceiverEEPROMCorruptionType2");
                    break;
                case RepeaterAlarm.ReceiverEEPROMCorruptionType3:
                    description = Translator.Lang.GetString("@ReceiverEEPROMCorruptionType3");
                    break;
                // Reserved reads from @AlarmReserved, not @Reserved.
                case RepeaterAlarm.Reserved:
                    description = Translator.Lang.GetString("@AlarmReserved");
                    break;
                // This key puts its qualifier in parentheses as (HIGH), which the member name
                // drops. The transmitter power keys below likewise carry (-2dB) and (-3dB), with a
                // minus sign and parentheses the member names lack.
                case RepeaterAlarm.PAVoltageAlarmHIGH:
                    description = Translator.Lang.GetString("@PAVoltageAlarm(HIGH)");
                    break;
                case RepeaterAlarm.PAVoltageMinorAlarm:
                    description = Translator.Lang.GetString("@PAVoltageMinorAlarm");
                    break;
                case RepeaterAlarm.PAVoltageMajorAlarm:
                    description = Translator.Lang.GetString("@PAVoltageMajorAlarm");
                    break;
                case RepeaterAlarm.VSWRMinorAlarm:
                    description = Translator.Lang.GetString("@VSWRMinorAlarm");
                    break;
                case RepeaterAlarm.VSWRMajorAlarm:
                    description = Translator.Lang.GetString("@VSWRMajorAlarm");
                    break;
                case RepeaterAlarm.TransmitterPowerMinorAlarm2dB:
                    description = Translator.Lang.GetString("@TransmitterPowerMinorAlarm(-2dB)");
                    break;
                case RepeaterAlarm.TransmitterPowerMinorAlarm3dB:
                    description = Translator.Lang.GetString("@TransmitterPowerMinorAlarm(-3dB)");
                    break;
                case RepeaterAlarm.TransmitterPowerMajorAlarm3dB:
                    description = Translator.Lang.GetString("@TransmitterPowerMajorAlarm(-3dB)");
                    break;
                case RepeaterAlarm.InteroperabilityBetweenExciterandPA:
                    description = Translator.Lang.GetString("@InteroperabilityBetweenExciterandPA");
                    break;
                case RepeaterAlarm.IncorrectCarrierFrequency:
                    description = Translator.Lang.GetString("@IncorrectCarrierFrequency");
                    break;
                case RepeaterAlarm.IncorrectCodeplugforMTR2000PA:
                    description = Translator.Lang.GetString("@IncorrectCodeplugforMTR2000PA");
                    break;
                case RepeaterAlarm.ReferenceIncompatibility:
                    description = Translator.Lang.GetString("@ReferenceIncompatibility");
                    break;
                case RepeaterAlarm.ExciterDriverAmpAlarm:
                    description = Translator.Lang.GetString("@ExciterDriverAmpAlarm");
                    break;
                case RepeaterAlarm.ExciterFinalAmpAlarm:
                    description = Translator.Lang.GetString("@ExciterFinalAmpAlarm");
                    break;
                // The supply voltage keys begin with the digits 8 and 10, while the members spell
                // out Eight and Ten.
                case RepeaterAlarm.EightVoltSupplyAlarm:
                    description = Translator.Lang.GetString("@8VoltSupplyAlarm");
                    break;
                case RepeaterAlarm.TenVoltSupplyAlarm:
                    description = Translator.Lang.GetString("@10VoltSupplyAlarm");
                    break;
                case RepeaterAlarm.RFPowerControlAlarm:
                    description = Translator.Lang.GetString("@RFPowerControlAlarm");
                    break;
                case RepeaterAlarm.PAGainAlarm:
                    description = Translator.Lang.GetString("@PAGainAlarm");
                    break;
                case RepeaterAlarm.ExtCirculatorTemp:
                    description = Translator.Lang.GetString("@ExtCirculatorTemp");
                    break;
                // The three revision alarms for PA, exciter and receiver use plain member-name
                // keys without any prefix.
                case RepeaterAlarm.PARevision:
                    description = Translator.Lang.GetString("@PARevision");
                    break;
                case RepeaterAlarm.ExciterRevision:
                    description = Translator.Lang.GetString("@ExciterRevision");
                    break;
                case RepeaterAlarm.RxRevision:
                    description = Translator.Lang.GetString("@RxRevision");
                    break;
                // From here on, the keys carry a RepeaterAlarm_ prefix ahead of the member name.
                case RepeaterAlarm.ExtClockFallbackUnlock:
                    description = Translator.Lang.GetString("@RepeaterAlarm_ExtClockFallbackUnlock");
                    break;
                case RepeaterAlarm.ModemVoltageFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_ModemVoltageFailure");
                    break;
                case RepeaterAlarm.ModemModuleIDFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_ModemModuleIDFailure");
                    break;
                case RepeaterAlarm.RxSignalStrengthTooLow:
                    description = Translator.Lang.GetString("@RepeaterAlarm_RxSignalStrengthTooLow");
                    break;
                case RepeaterAlarm.PAFinalOverCurrent:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PAFinalOverCurrent");
                    break;
                case RepeaterAlarm.PAModuleIDFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PAModuleIDFailure");
                    break;
                case RepeaterAlarm.PACommFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PACommFailure");
                    break;
                case RepeaterAlarm.PAProgramFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PAProgramFailure");
                    break;
                case RepeaterAlarm.PAFinalOverTemp:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PAFinalOverTemp");
                    break;
                case RepeaterAlarm.ChassisModuleIDFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_ChassisModuleIDFailure");
                    break;
                case RepeaterAlarm.PowerSupplyOverVoltage:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PowerSupplyOverVoltage");
                    break;
                case RepeaterAlarm.PowerSupplyOverCurrent:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PowerSupplyOverCurrent");
                    break;
                case RepeaterAlarm.PowerSupplyFanFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PowerSupplyFanFailure");
                    break;
                case RepeaterAlarm.PowerSupplyModuleIDFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PowerSupplyModuleIDFailure");
                    break;
                case RepeaterAlarm.PowerSupplyOverTemp:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PowerSupplyOverTemp");
                    break;
                case RepeaterAlarm.BadBattery:
                    description = Translator.Lang.GetString("@RepeaterAlarm_BadBattery");
                    break;
                case RepeaterAlarm.LowBattery:
                    description = Translator.Lang.GetString("@RepeaterAlarm_LowBattery");
                    break;
                case RepeaterAlarm.BatteryDisconnected:
                    description = Translator.Lang.GetString("@RepeaterAlarm_BatteryDisconnected");
                    break;
                case RepeaterAlarm.PowerSupplyCommFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_PowerSupplyCommFailure");
                    break;
                case RepeaterAlarm.FrontPanelBoardModuleIDFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_FrontPanelBoardModuleIDFailure");
                    break;
                case RepeaterAlarm.ModemPAFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_ModemPAFailure");
                    break;
                case RepeaterAlarm.ModemFanFailure:
                    description = Translator.Lang.GetString("@RepeaterAlarm_ModemFanFailure");
                    break;
                // Reached by any value with no case above, including undefined integers cast to
                // RepeaterAlarm. The output matches the fallback in Description(this int).
                default:
                    description = String.Format(Translator.
                    Lang.GetString("@AlertAlarmNameManager_KEY_2"),
                                   ((int)alarm).ToString("X2"));
                    break;
            }
            return description;
        }
    }
}
