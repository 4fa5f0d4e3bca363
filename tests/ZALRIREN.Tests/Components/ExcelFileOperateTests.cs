/*
 * Writes a small workbook with NPOI and a CSV file into a per-test temporary folder, then reads
 * both through ExcelFileOperate.ExcelOrCsvToDataTable. It checks the resulting tables' header
 * names, cell text, skipped blank rows and short rows. A second test checks that a missing file
 * and a sheet without a header row both return false with a table of no columns. The constructor
 * creates the folder, and Dispose deletes it with its contents.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.XSSF.UserModel;
using Xunit;
using ZALRIREN.Framework.Components;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// Excel and CSV import into a DataTable, as the pledged-bond and layout imports call it.
    /// </summary>
    public class ExcelFileOperateTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "excel-tests-" + Guid.NewGuid().ToString("N"));

        public ExcelFileOperateTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void WorkbookAndCsv_ReadIntoTables()
        {
            var xlsx = Path.Combine(_folder, "bonds.xlsx");
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("质押券");
            var header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("代码");
            // A repeated header: the import is expected to rename the second one 代码0.
            header.CreateCell(1).SetCellValue("代码");
            header.CreateCell(2).SetCellValue("起息日");
            // The date-styled cell is expected back as yyyy-MM-dd text, and the number 100 as the
            // text "100".
            var dateStyle = workbook.CreateCellStyle();
            dateStyle.DataFormat = 14;
            var row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("240001");
            row.CreateCell(1).SetCellValue(100);
            var date = row.CreateCell(2);
            date.SetCellValue(new DateTime(2024, 1, 25));
            date.CellStyle = dateStyle;
            // A row holding only a space counts as blank and is skipped.
            sheet.CreateRow(2).CreateCell(0).SetCellValue(" ");
            sheet.CreateRow(3).CreateCell(0).SetCellValue("240205");
            using (var stream = File.Create(xlsx))
            {
                workbook.Write(stream);
            }
            var csv = Path.Combine(_folder, "bonds.csv");
            // The lines cover a quoted name containing a comma, which must stay one cell, and a
            // line of only a comma, which is expected to be skipped as blank. The last line has
            // fewer cells than the header.
            File.WriteAllText(csv, "代码,名称\n240001,\"24附息国债01,银行间\"\n,\n240205,24国开05\n240210\n");

            // The third argument is the start of the sheet's name.
            Assert.True(ExcelFileOperate.ExcelOrCsvToDataTable(out var excel, xlsx, "质押"));
            Assert.True(ExcelFileOperate.ExcelOrCsvToDataTable(out var text, csv));

            Assert.Equal(new[] { "代码", "代码0", "起息日" }, excel.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The blank row is skipped and the rows after it are read.
            Assert.Equal(new object[] { "240001", "100", "2024-01-25" }, excel.Rows[0].ItemArray);
            Assert.Equal(new object[] { "240205", DBNull.Value, DBNull.Value }, excel.Rows[1].ItemArray);
            Assert.Equal(2, excel.Rows.Count);
            Assert.Equal(new[] { "240001", "24附息国债01,银行间", "240205", "24国开05" },
                text.Rows.Cast<DataRow>().Take(2).SelectMany(r => r.ItemArray).Cast<string>());
            // A line shorter than the header is read, its missing cells left empty.
            Assert.Equal(new object[] { "240210", DBNull.Value }, text.Rows[2].ItemArray);
            Assert.Equal(3, text.Rows.Count);
        }

        [Fact]
        public void MissingFileOrHeader_ReturnsFalse()
        {
            var xlsx = Path.Combine(_folder, "empty.xlsx");
            var workbook = new XSSFWorkbook();
            workbook.CreateSheet("空");
            using (var stream = File.Create(xlsx))
            {
                workbook.Write(stream);
            }

            Assert.False(ExcelFileOperate.ExcelOrCsvToDataTable(out var missing, Path.Combine(_folder, "none.xlsx")));
            Assert.False(ExcelFileOperate.ExcelOrCsvToDataTable(out var empty, xlsx));
            Assert.Empty(missing.Columns);
            Assert.Empty(empty.Columns);
        }
    }
}
