/*
 * Builds the localized header row for the FGPS history CSV export. GetHeaderRow takes every column
 * enum value in ascending order of underlying value, as Enum.GetValues returns them, maps each
 * through Description and joins the results with commas. Description looks up one translation
 * resource per column, so header text follows the current language, and header order follows enum
 * values rather than the switch order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SytaDor.Fgps {
    public static class MelderiaFgpsHistDataExportColsCsvExt {
        public static string GetHeaderRow() {
            string headerRow = string.Empty;

            // Every enum value contributes a cell, so a value without a case still yields an empty
            // cell and keeps the column count aligned.
            List<string> descriptions = Enum.GetValues(typeof(MelderiaFgpsHistDataExportColsCsv)).Cast<MelderiaFgpsHistDataExportColsCsv>()
                .Select(col => col.Description()).ToList();

            // No quoting or escaping is applied to the translated text.
            headerRow = string.Join(",", descriptions);

            return headerRow;
        }

        /// <summary>
        /// Resource keys do not always mirror member names: RepeaterSlot uses SlotId,
        /// SuperframeStartDt uses SuperframeStartTime, and the frame type and interval keys end in
        /// Secs.
        /// </summary>
        public static string Description(this MelderiaFgpsHistDataExportColsCsv colCsv) {
            string colDescription = string.Empty;

            switch (colCsv) {
                case MelderiaFgpsHistDataExportColsCsv.NetworkId:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_NetworkId");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.SiteId:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_SiteId");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.SuperframeStartDt:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_SuperframeStartTime");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.RepeaterId:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_RepeaterId");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.RepeaterSlot:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_SlotId");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.MaxWindowNumber:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_MaxWindowNumber");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.FrameType:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_FrameTypeSecs");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.FrameInterval:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_FrameIntervalSecs");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.FrameNumber:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_FrameNumber");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.WindowNumber:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_WindowNumber");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.Suid:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_SUID");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.Flags:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_Flags");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.NumberOfRequests:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_NumberOfRequests");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.NumberOfResponses:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_NumberOfResponses");
                    break;
                case MelderiaFgpsHistDataExportColsCsv.MissedReports:
                    colDescription = Translator.Lang.GetString("@MelderiaFgpsHistDataExportColsCsvExt_MissedReports");
                    break;
                // A member added to the enum without a case here produces an empty header cell.
                default:
                    colDescription = string.Empty;
                    break;
            }

            return colDescription;
        }
    }
}
