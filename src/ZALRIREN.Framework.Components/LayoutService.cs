/*
 * Loads layout configuration from spreadsheets in the config folder on a background task started
 * by the constructor, and exposes the result as LayoutData. ReadExcel reads the main detail table
 * and builds field definitions from a format sheet for the columns that sheet describes. It then
 * reads the indicator groups and registers the field list as the system-default template.
 * EnsureInit returns a task that completes once the read has ended, whether it succeeded, stopped
 * early or threw, so callers must await it before using LayoutData.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;

namespace ZALRIREN.Framework.Components
{
    public class LayoutService : IPortfolioService
    {
        /// <summary>
        /// Name of the template built from the spreadsheets; LayoutSettingViewModel copies new
        /// templates from it.
        /// </summary>
        public const string SystemDefault = "系统默认";
        private readonly ILoggerContext _loggerContext;
        /// <summary>
        /// Completed only in ReadExcel's finally block.
        /// </summary>
        private readonly TaskCompletionSource<bool> _tcs;

        public LayoutService(ILoggerContext loggerContext)
        {
            _loggerContext = loggerContext;
            _tcs = new TaskCompletionSource<bool>();
            LayoutData = new DetailLayout();
            Task.Run(ReadExcel);
        }

        /// <summary>
        /// The object is created before the read starts and is filled in place on the background
        /// thread.
        /// </summary>
        public IDetailData LayoutData { get; set; }

        /// <summary>
        /// Always yields true: it signals that loading has ended, not that it succeeded.
        /// </summary>
        public Task<bool> EnsureInit()
        {
            return _tcs.Task;
        }


        private bool GetDataTable(string excelName, out DataTable dt)
        {
            // The file is looked up by name under PathConstants.ConfigPath. Success requires both
            // a true result and a non-null table.
            bool isSuccess = ExcelFileOperate.ExcelOrCsvToDataTable(out dt, Path.Combine(PathConstants.ConfigPath, excelName), null, false, 0, false);
            if (dt == null || !isSuccess)
            {
                return false;
            }
            return true;
        }

        private void ReadExcel()
        {
            try
            {
                // Each early return skips GeneratorDefault, so no system-default template is
                // created, but the finally block still releases EnsureInit.
                if (!GetDataTable("组合全景明细表格数据.xlsx", out DataTable dt))
                    return;
                var systemTextInfo = ReadFieldConfig(dt);
                if (systemTextInfo == null)
                    return;
                ReadIndicator();
                LayoutData.GeneratorDefault(systemTextInfo, SystemDefault);
            }

            catch (Exception ex)
            {
                _loggerContext.Logger.Error(ex);
                // The rethrow ends the Task.Run task, whose result the constructor discards, and
                // finally still completes EnsureInit.
                throw ex;
            }
            finally
            {
                _tcs.TrySetResult(true);
            }
        }

        /// <summary>
        /// Works in two passes. The first builds one FieldDefinition per row of the format sheet,
        /// keyed by the row's first cell. The second keeps only keys that also appear as column
        /// names of the main table, in that table's column order, and clones each one with Header
        /// and FieldName set.
        /// </summary>
        private List<FieldDefinition> ReadFieldConfig(DataTable dt)
        {
           
            if (!GetDataTable("demo指标数据格式定义.xlsx", out DataTable dtExpression))
                return null;
            var dict = new Dictionary<string, FieldDefinition>();
            foreach (DataRow row in dtExpression.Rows)
            {
                // i is the position of the current column, counted across skipped columns too, so
                // settings are read by position. Position 0 holds the key, 1 the total-sum flag, 2
                // the group-sum flag, 4 a number and 5 a cell style; position 3 is not read.
                int i = 0;
                string key = row[0].ToString();
                foreach (DataColumn column in dtExpression.Columns)
                {
                    string fieldName = column.ColumnName;
                    if (!dict.TryGetValue(key, out var field))
                    {
                        // Created before any skip, so a row whose settings are all blank still
                        // produces a definition with default values.
                        dict[key] = new FieldDefinition();
                    }
                    // Columns with a blank name, or a name containing "Column", are ignored but
                    // still advance i.
                    if (string.IsNullOrWhiteSpace(fieldName) || fieldName.Contains("Column"))
                    {
                        ++i;
                        continue;
                    }
                    var configValue = row.Field<string>(fieldName);
                    if (string.IsNullOrWhiteSpace(configValue))
                    {
                        ++i;
                        continue;
                    }
                    if (dict.TryGetValue(key, out var matchedField))
                    {
                        if (i == 1)
                        {
                            // Only the check mark "√" gives true; any other non-blank text gives
                            // false.
                            matchedField.IsTotalSum = "√" == configValue;
                        }
                        else if (i == 2)
                        {
                            matchedField.IsGroupSum = "√" == configValue;
                        }
                        else if (i == 4)
                        {
                            int n = 0;
                            if (int.TryParse(configValue, out n))
                            {
                                // For example, "2" at position 4 gives TextSetting "N2Setting" and
                                // the LyLightweightCell style. A non-blank value at position 5 in
                                // the same row then overrides the style, because columns are
                                // processed in order. Text that is not an integer leaves both
                                // unchanged.
                                matchedField.TextSetting = $"N{n}Setting";
                                matchedField.CellStyle = "LyLightweightCell";
                            }
                        }
                        else if (i == 5)
                        {
                            matchedField.CellStyle = configValue;
                        }
                    }
                    ++i;
                }
            }

            var textInfos = new List<FieldDefinition>();
            foreach (DataColumn column in dt.Columns)
            {
                string fieldName = column.ColumnName;
                // Skips columns with a blank name or a name containing "Column", and names with no
                // row in the format sheet.
                if (!string.IsNullOrWhiteSpace(fieldName)
                    && !fieldName.Contains("Column") && dict.TryGetValue(fieldName, out var matchedField))
                {
                    var clone = matchedField.Clone();
                    // Puts the slash back into the two headers whose field names omit it;
                    // LayoutFieldViewModel.CreateTree maps them the other way.
                    clone.Header = (fieldName == "总损益杠杆前规模" ? "总损益/杠杆前规模" : (fieldName == "总损益杠杆后规模" ? "总损益/杠杆后规模" : fieldName));
                    clone.FieldName = fieldName;
                    textInfos.Add(clone);
                }
            }
            return textInfos;
        }

        /// <summary>
        /// Each usable column header in the indicator sheet names a group, and each non-blank cell
        /// below it is appended to that group in row order. For example, a column "A" with cells x,
        /// blank, y gives A → [x, y].
        /// </summary>
        private void ReadIndicator()
        {
            if (!GetDataTable("组合全景指标.xlsx", out DataTable dtIndicator))
                return;
            var columnCol = dtIndicator.Columns;
            List<string> columnNames = new List<string>();
            foreach (DataColumn column in columnCol)
            {
                // Unlike ReadFieldConfig, only names that start with "Column" are excluded.
                if (!string.IsNullOrWhiteSpace(column.ColumnName) && !column.ColumnName.StartsWith("Column"))
                {
                    columnNames.Add(column.ColumnName);
                }
            }
            var collection = LayoutData.Indicators;
            foreach (DataRow dataRow in dtIndicator.Rows)
            {
                foreach (string columnName in columnNames)
                {
                    var value = dataRow.Field<string>(columnName);
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }
                    // A group already present in LayoutData.Indicators is extended rather than
                    // replaced.
                    if (collection.TryGetValue(columnName, out var list))
                    {
                        list.Add(value);
                    }
                    else
                    {
                        list = new List<string>();
                        list.Add(value);
                        collection.Add(columnName, list);
                    }
                }
            }
        }
    }
}
