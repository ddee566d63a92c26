/*
 * Writes groups of skin measurement data to a UTF-8 CSV file. It writes one header row, then for
 * each group one row per data item, optionally preceded by the group's average and standard
 * deviation rows. Columns come from one static list of list items followed by the spectral codes,
 * and both header and rows read that list in the same order, so every value lines up under its
 * name. Each data row starts with the group name, a checked flag and a row label, and every field
 * passes through EscapeField. Any exception while building or writing is logged and rethrown as
 * WelrevelRuntimeException.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Provides functionality to export measurement data to CSV format
    /// </summary>
    public class CSVExporter
    {
        /// <summary>
        /// The column order of this list is the column order of the CSV. Because Concat is lazy,
        /// the spectral part is re-run by the Select each time the list is enumerated, creating new
        /// SkinListItem objects, while the first eighteen items are built once.
        /// </summary>
        private static IEnumerable<SkinListItem> _listItemForCSVOutput = new List<SkinListItem>()
            {
                new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_L)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C04_L_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_STAR_INVERSE)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_STAR_H)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_TOP)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_LEFT)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_RIGHT)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C04_A_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C04_B_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C04_C_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C06_B_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C06_C_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C04_CIE_DELTA_A_STAR__INPUT)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.C04_CIE_DELTA_B_STAR__INPUT)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.A_DOT_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.D_DOT_STAR)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.CIE_DELTA_CH_STAR)),
            }.Concat(CreateSpectrumListItems());

        public static string CSV_EXPORT_FILE_EXTENSION = ".csv";

        /// <summary>
        /// Exports measurement data to CSV format
        /// </summary>
        /// <param name="groups">The measurement groups to export</param>
        /// <param name="observationConditionItem">The observation condition for data presentation</param>
        /// <param name="includeStatistics">Whether to include statistical data</param>
        /// <param name="outputPath">The file path to save the CSV</param>
        public static void ExportDataToCSV(List<GroupItem> groups, ObservationConditionItem observationConditionItem, bool includeStatistics, string outputPath)
        {
            try
            {
                // The whole file is built in memory first, so nothing is written if building any
                // row fails.
                var sb = new StringBuilder();

                sb.AppendLine(GetCSVHeader());

                foreach (var groupItem in groups)
                {
                    AppendGroupDataString(sb, groupItem, observationConditionItem, includeStatistics);
                }

                // Encoding.UTF8 carries a byte order mark, so File.WriteAllText writes one at the
                // start of the file; an existing file at outputPath is overwritten.
                File.WriteAllText(outputPath, sb.ToString(), Encoding.UTF8);
            }
            catch(IOException ex)
            {
                // All three handlers behave the same apart from the log text: the stack trace goes
                // to the log and the new exception carries only the message.
                TheLogger.Error("IOException caught during csv exporting operation. Details:", ex.StackTrace);
                throw new WelrevelRuntimeException(ex.Message);
            }
            catch(UnauthorizedAccessException ex)
            {
                TheLogger.Error("UnauthorizedAccessException caught during csv exporting operation. Details:", ex.StackTrace);
                throw new WelrevelRuntimeException(ex.Message);
            }
            catch(Exception ex)
            {
                TheLogger.Error("An unexpected error occurred during CSV export. Details:", ex.StackTrace);
                throw new WelrevelRuntimeException(ex.Message);
            }
        }

        private static string GetCSVHeader()
        {
            // The two empty headers sit above the checked-flag and row-label fields that
            // AppendGroupDataString writes after the group name.
            var headers = new List<string>
            {
                TheGlobalization.Default.T("IDS_CMSA_NEW_CMSA_CORE_CSVEXPORTER_GROUP_COLUMN_NAME"),
                string.Empty,
                string.Empty
            }.Concat(
                _listItemForCSVOutput.Select(i => EscapeField(i.DisplayedName))
            );

            return string.Join(",", headers);
        }

        private static void AppendGroupDataString(StringBuilder sb, GroupItem groupItem, ObservationConditionItem observationConditionItem, bool includeStatistics)
        {
            // With statistics the average lands at index 0 and the standard deviation at index 1,
            // ahead of the measured items; GetCheckRowNumber relies on these positions to choose
            // row labels.
            var skinDataList = new List<ISkinData>();

            if (includeStatistics)
            {
                skinDataList.Add(groupItem.DataCollection.AverageData);
                skinDataList.Add(groupItem.DataCollection.StandardDeviationData);
            }

            skinDataList.AddRange(groupItem.DataCollection.GetSkinDataList());

            foreach(var item in skinDataList.Select((value, index) => new { value, index }))
            {
                var values = new List<string> { EscapeField(groupItem.GroupName) };

                // The standard deviation row gets an empty flag field, while the average and
                // measured rows get "1" or "0" from IsCheckedData.
                string isCheckData = item.value.IsCheckedData ? "1" : "0";

                if (item.value.SkinDataType == SkinDataTypeEnum.StandardDeviationData)
                {
                    isCheckData = string.Empty;
                }

                values.Add(EscapeField(isCheckData));
                values.Add(EscapeField(GetCheckRowNumber(item.index, includeStatistics)));

                // Values are read in the same order as the header, one field per column, for every
                // row.
                foreach(var column in _listItemForCSVOutput.ToList())
                {
                    var resultValue = item.value.GetCalculateResult(column, observationConditionItem).ToDispObject() as string;

                    // A result that does not display as a string is written as an empty field, so
                    // every value stays under its header.
                    values.Add(EscapeField(resultValue));
                }

                sb.AppendLine(string.Join(",", values));
            }
        }

        /// <summary>
        /// Turns a row's position into its label. With statistics, index 0 gives the localized
        /// average label, 1 the standard deviation label, and 2, 3, 4 give "1", "2", "3"; without
        /// statistics, index 0, 1, 2 give "1", "2", "3".
        /// </summary>
        private static string GetCheckRowNumber(int index, bool includeStatistics)
        {
            if (includeStatistics)
            {
                switch (index)
                {
                    case 0:
                        return TheGlobalization.Default.T("IDS_CMSA_WPF_SKINDATA_LIST_VIEW_AVERAGE_LABEL");

                    case 1:
                        return TheGlobalization.Default.T("IDS_CMSA_WPF_SKINDATA_LIST_VIEW_STANDARD_DEVIATION_LABEL");
                    default:
                        return (index - 1).ToString();
                }
            }
            else
            {
                return (index + 1).ToString();
            }
        }

        /// <summary>
        /// Quotes a field only when needed. Null or empty becomes a quoted empty field; text with a
        /// comma, quote, CR or LF is wrapped in quotes with inner quotes doubled, so a"b,c becomes
        /// "a""b,c"; any other text is returned as is.
        /// </summary>
        private static string EscapeField(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                return "\"\"";
            }

            if (field.Contains(",") || field.Contains("\"") || field.Contains("\r") || field.Contains("\n"))
            {
                return "\"" + field.Replace("\"", "\"\"") + "\"";
            }

            return field;
        }

        /// <summary>
        /// Picks every declared ListItemCode whose value lies between Spectral_400 and Spectral_700
        /// inclusive, in the order Enum.GetValues returns them, which is by value; this depends on
        /// the spectral codes being numbered in a contiguous block.
        /// </summary>
        private static IEnumerable<SkinListItem> CreateSpectrumListItems()
        {
            return Enum.GetValues(typeof(ListItemCode))
                   .Cast<ListItemCode>()
                   .Where(code => ListItemCode.Spectral_400 <= code && code <= ListItemCode.Spectral_700)
                   .Select(code => new SkinListItem(ListItemFactory.Create(code)));
        }
    }
}
