/*
 * Reads an Excel workbook or a delimited text file into a DataTable whose columns are named from a
 * header row and whose cells are all text. ExcelOrCsvToDataTable routes by path: a name containing
 * .xls or .xlsx goes to the NPOI reader, and anything else goes to the line reader. Any failure
 * becomes a false result. Both readers rename duplicate headers through GetCellName and treat
 * ifSkipEmptyRow as a signal to stop at the first blank row. The line reader splits each line by
 * tab or comma, and passes comma lines that contain double quotes to SplitStringWithComma.
 */
using System.Data;
using System.IO;
using System.Text;
using System;
using System.Linq;
using System.Collections.Generic;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 锁券 文件操作
    /// </summary>
    public static class ExcelFileOperate
    {

        #region Excel/Csv转为Datatable

        /// <summary>
        /// 
        /// <para>Excel/Csv转为Datatable</para>
        /// 
        /// </summary>
        /// <param name="fullPath">全路径</param>
        /// <param name="sheetName">是指定是哪个sheet页，null为第一个页</param>
        /// <param name="RowColumnIndex">表头行的索引</param>   
        /// <param name="enableSearch">是否模糊搜索sheet页</param>
        /// <param name="ifSkipEmptyRow">是否跳过空行（由于excel表头不是空值误判，导致导入不完全）</param>
        /// <returns></returns>
        public static bool ExcelOrCsvToDataTable(out DataTable dt, string fullPath, string sheetName = null, bool enableSearch = false, int RowColumnIndex = 0,bool ifSkipEmptyRow = false)
        {
            // Assigned before the try so the out parameter holds an empty table, never null, when
            // reading fails.
            dt = new DataTable();
            try
            {
                // This is a substring test, not an extension check, and a match at index 0 is
                // ignored; e.g. "a.xls.bak" is read as Excel, while "data.csv" goes to the line
                // reader.
                if (fullPath.IndexOf(".xlsx", StringComparison.OrdinalIgnoreCase) > 0
                   || fullPath.IndexOf(".xls", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    dt = ExcelToDataTable(fullPath, sheetName,RowColumnIndex, enableSearch,ifSkipEmptyRow);
                }
                else
                {

                    dt = ImportCSVToDataTable(fullPath, sheetName, RowColumnIndex, enableSearch,ifSkipEmptyRow);
                }
            }
            catch
            {
                // Any exception, such as a missing file, an unreadable workbook or an absent
                // header row, is dropped here and reported only as false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 通过NPOI读取Excel
        /// </summary>
        private static DataTable ExcelToDataTable(string fileName, string sheetName, int RowColumnIndex = 0, bool enableSearch = false, bool ifSkipEmptyRow = false)
        {
            IWorkbook workbook = null;
            FileStream fs = null;
            ISheet sheet = null;
            DataTable data = new DataTable();
            try
            {
                // Opened read-only; it is closed on each return path and in the catch.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The .xlsx test has to come first because every .xlsx name also contains .xls.
                if (fileName.IndexOf(".xlsx", StringComparison.OrdinalIgnoreCase) > 0) // 2007版本
                {
                    workbook = new XSSFWorkbook(fs);
                }
                else if (fileName.IndexOf(".xls", StringComparison.OrdinalIgnoreCase) > 0) // 2003版本
                {
                    workbook = new HSSFWorkbook(fs);
                }
                if (sheetName != null)
                {
                    sheet = workbook.GetSheet(sheetName);
                    if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则按需搜索名称包含sheetName的第1个sheet，还是没找到则取第一个sheet
                    {
                        if (enableSearch)
                        {
                            int sheetCnt = workbook.NumberOfSheets;
                            // Only indices 0 to sheetCnt-2 are searched, so the last sheet is
                            // never matched, and a one-sheet workbook skips the loop and falls
                            // through to sheet 0.
                            for (int i = 0; i < sheetCnt - 1 /*最后一页为空*/; i++)
                            {
                                ISheet tmpSheet = workbook.GetSheetAt(i);
                                string tmpSheetName = tmpSheet.SheetName;
                                
                                // string.Contains is ordinal and case-sensitive: searching "Bond"
                                // finds "PledgeBonds" but not "bonds".
                                if (!string.IsNullOrEmpty(tmpSheetName) && tmpSheetName.Contains(sheetName))
                                {

                                    sheet = tmpSheet;
                                    break;
                                }
                            }
                        }
                        if (sheet == null)
                        {
                            sheet = workbook.GetSheetAt(0);
                        }
                    }
                }
                else
                {
                    sheet = workbook.GetSheetAt(0); //默认第一个
                }




                if (sheet != null)
                {
                    // If no row exists at RowColumnIndex, headerRow is null and the next line
                    // throws, which the caller turns into false.
                    IRow headerRow = sheet.GetRow(RowColumnIndex); //默认表头在第0行
                    // LastCellNum is one past the last cell index, so it is an exclusive bound
                    // here and also caps how far each data row is read.
                    int cellCount = headerRow.LastCellNum;
                    // Maps a sheet column index to a DataTable column index, since null header
                    // cells add no column; e.g. header cells only at 0 and 2 map 0→0 and 2→1.
                    Dictionary<int, int> colMap = new Dictionary<int, int>();

                    for (int j = headerRow.FirstCellNum; j < cellCount; j++) //每一列
                    {
                        ICell cell = headerRow.GetCell(j);
                        if (cell != null)
                        {
                            string cellV = cell.ToString();
                            if (cellV != null)
                            {
                                if (data.Columns.Contains(cellV))//表头增加检测，如果是重复的表头转为表头+序号 
                                {

                                    cellV = GetCellName(data, cellV);


                                }
                                DataColumn column = new DataColumn(cellV);
                                // Read before Add, so Count is exactly the index the new column
                                // will get.
                                colMap[j] = data.Columns.Count;
                                data.Columns.Add(column);
                            }
                        }
                    }

                    // Data begins on the row after the header and runs to LastRowNum inclusive.
                    for (int i = RowColumnIndex + 1; i <= sheet.LastRowNum; i++)  //每一行
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null)
                        {
                            // A row that was never written is skipped when the flag is off; with
                            // it set, the first such gap ends the import and returns what was read
                            // so far.
                            if (!ifSkipEmptyRow)
                            {
                                continue;
                            }
                            else
                            {
                                fs.Close();
                                return data;
                            }
                        }
                        bool ifRowNull = true; //先判断一行是否有效值
                        DataRow dataRow = data.NewRow();
                        for (int j = row.FirstCellNum; j < cellCount; j++) //每一列
                        {
                            // Cells outside the header's columns are dropped; the others go to the
                            // column their header cell made.
                            if (colMap.ContainsKey(j) && row.GetCell(j) != null)
                            {
                                ICell cell1 = row.GetCell(j);
                                if (cell1.CellType == CellType.Numeric)
                                {
                                    string tmp = string.Empty;
                                   //日期
                                    var df = cell1.CellStyle.DataFormat;
                                    // Numeric cells with one of these format indices are written
                                    // as yyyy-MM-dd, and those with index 21 as HHmmss; any other
                                    // numeric cell keeps NPOI's own text, e.g. 1234.5 stays
                                    // "1234.5".
                                    switch (df)
                                    {
                                        case 14:
                                        case 31:
                                        case 57:
                                        case 58:
                                            tmp = cell1.DateCellValue.ToString("yyyy-MM-dd");
                                            break;
                                        
                                    }
                                    //时间

                                    if (df == 21)
                                    {
                                        tmp = cell1.DateCellValue.ToString("HHmmss");
                                    }
                                    dataRow[colMap[j]] = string.IsNullOrEmpty(tmp)? row.GetCell(j).ToString() : tmp;
                                }
                                else
                                {
                                    dataRow[colMap[j]] = row.GetCell(j).ToString();
                                }

                                // Only text that is non-blank after trimming marks the row as
                                // holding data; a row of spaces counts as empty.
                                if (dataRow[colMap[j]] != null && !string.IsNullOrEmpty(dataRow[colMap[j]].ToString().Trim()))
                                {
                                    ifRowNull = false;
                                }
                            }
                        }
                        // A row whose cells are all blank is skipped, or ends the import when
                        // ifSkipEmptyRow is set.
                        if (!ifRowNull)
                        {
                            data.Rows.Add(dataRow);
                        }
                        else if (ifSkipEmptyRow)
                        {
                            fs.Close();
                            return data;
                        }
                    }
                }
                fs.Close();
                return data;
            }
            catch (Exception ex)
            {
                // The stream is closed before the exception goes back up to ExcelOrCsvToDataTable.
                if (fs != null)
                {
                    fs.Close();
                }

                throw ex;
            }
        }
        #endregion



        /// <summary>
        /// 导入CSV文件
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <returns>DataTable</returns>
        public static DataTable ImportCSVToDataTable(string fileName, string sheetName, int RowColumnIndex = 0,bool enableSearch = false, bool ifSkipEmptyRow = false)
        {
            // sheetName, RowColumnIndex and enableSearch are not used here; the header is always
            // the first line that is neither blank nor made only of empty fields.
            DataTable resultData = new DataTable();
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // Text is decoded with Encoding.Default, whose code page depends on the runtime and
            // the machine.
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
            //记录每次读取的一行记录
            string strLine = "";
            //记录每行记录中的各字段内容
            string[] aryLine = new string[0];
            //标示列数
            int columnCount = 0;
            //标示是否是读取的第一行
            bool IsFirst = true;
            while ((strLine = sr.ReadLine()) != null)
            {
                // A line is blank if it is whitespace or every comma piece is, e.g. " , ,". Blank
                // lines are skipped, or end the read when ifSkipEmptyRow is set, even before the
                // header.
                if (string.IsNullOrWhiteSpace(strLine) || strLine.Split(',').All(c =>
                {
                    if (!string.IsNullOrWhiteSpace(c))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                } ))
                {
                    if (ifSkipEmptyRow)
                    {
                        fs.Close();
                        return resultData;
                    }
                }
                else
                {
                    // The delimiter is picked per line: tab only when there is no comma,
                    // quote-aware splitting when there is a comma and a double quote, and a plain
                    // comma split otherwise. Header and data lines may therefore split
                    // differently.
                    if (!strLine.Contains(",") && strLine.Contains("\t"))
                    {
                        //以tab为主
                        aryLine = strLine.Split('\t');
                    }
                    else if (strLine.Contains(",") && strLine.Contains("\""))
                    {
                        //以逗号为主，还有双引号
                        aryLine = SplitStringWithComma(strLine);
                    }
                    else
                    {
                        //以逗号为主，没有双引号
                        aryLine = strLine.Split( ',' );
                    }

                    if (IsFirst)
                    {
                        IsFirst = false;

                        // The header's field count fixes the width for every later row.
                        columnCount = aryLine.Length;
                        //创建列
                        for (int i = 0; i < columnCount; i++)
                        {
                            // GetCellName keeps repeated headers apart, e.g. a,a,a gives a, a0,
                            // a1.
                            DataColumn dataColumn = new DataColumn(GetCellName(resultData, aryLine[i]));
                            if (dataColumn == null)
                            {
                                if (ifSkipEmptyRow)
                                {
                                    fs.Close();
                                    return resultData;
                                }
                            }
                            else
                            {
                                resultData.Columns.Add(dataColumn);
                            }
                        }
                    }
                    else
                    {
                        DataRow dataRow = resultData.NewRow();
                        // A row with fewer fields than the header leaves the rest of its cells
                        // empty. Extra fields are dropped.
                        for (int j = 0; j < columnCount && j < aryLine.Length; j++)
                        {
                            // Tab and plain comma fields keep their surrounding spaces; only
                            // SplitStringWithComma trims.
                            dataRow[j] = aryLine[j];
                        }
                        resultData.Rows.Add(dataRow);
                    }
                }
            }
            sr.Close();
            fs.Close();
            return resultData;
        }


        /// <summary>
        /// Splits on every comma, then rejoins pieces that lie inside double quotes. Trace for
        /// a,"b,c",d: the pieces are a | "b | c" | d. Then "b opens a run and c" closes it, giving
        /// "b,c", so the result is a, b,c, d.
        /// </summary>
        private static string[] SplitStringWithComma(string splitStr)
        {
            string currentValue = string.Empty;
            List<string> strList = new List<string>();
            bool containQuote = false;

            var splitedStrs = splitStr.Split( ',' );
            foreach (string s in splitedStrs)
            {
                // A piece opens a quoted run when it starts but does not end with a quote, and
                // closes one when it ends with a quote; a piece like "x" is whole on its own.
                if (!string.IsNullOrEmpty(s) && s.IndexOf('"') > -1)
                {
                    string firstChar = s.Substring(0, 1);
                    string lastChar = string.Empty;
                    if (s.Length > 0)
                        lastChar = s.Substring(s.Length - 1, 1);

                    if (firstChar.Equals("\"") && !lastChar.Equals("\""))
                        containQuote = true;

                    if (lastChar.Equals("\""))
                    {
                        if (!containQuote)
                            currentValue += s;
                        else
                            currentValue += "," + s;

                        containQuote = false;
                    }
                }
                else
                {
                    // Outside a run currentValue is empty and takes the piece as is; inside one,
                    // the containQuote branch below appends it after a comma.
                    if (string.IsNullOrEmpty(currentValue))
                        currentValue += s;
                }

                if (containQuote)
                {
                    if (string.IsNullOrEmpty(currentValue))
                        currentValue += s;
                    else
                        currentValue += "," + s;
                }
                else
                {
                    // Every double quote is removed, doubled ones inside a field included, and
                    // then the value is trimmed.
                    strList.Add(currentValue.Replace("\"", "").Trim());
                    currentValue = string.Empty;
                }
            }
            return strList.ToArray();

        }

        /// <summary>
        /// Returns CellName if no column has it; otherwise appends 0, 1, 2 and so on until the name
        /// is free, e.g. with Price and Price0 taken it returns Price1.
        /// </summary>
        private static string GetCellName(DataTable dt, string CellName)
        {
            string name = CellName; //展示用，没做转换

            int i = 0;
            while (dt.Columns.Contains(name))
            {
                name = string.Format("{0}{1}", CellName, i);
                i++;
            }

            return name;
        }
    }
}
