using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZALRIREN.Framework.Components;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// The portfolio workbook that ships beside the program, read as the portfolio summary reads it.
    /// </summary>
    public class PortfolioWorkbookTests
    {
        [Fact]
        public void PortfolioSheet_ListsPortfoliosOfTheCombTypesTheOrderSummaryKnows()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resource", "Config", "组合交易数据.xlsx");

            Assert.True(ExcelFileOperate.ExcelOrCsvToDataTable(out var table, path, "组合列表数据", false));

            var rows = table.Rows.Cast<DataRow>().ToList();
            foreach (var column in new[] { "组合编号", "组合名称", "组合类型", "状态", "备注", "开始日期", "结束日期" })
            {
                Assert.All(rows, row => row.Field<string>(column));
            }
            Assert.Equal(new[] { "ZH001", "ZH002", "ZH003" }, rows.Select(r => r.Field<string>("组合编号")));
            Assert.Equal(new[] { "债券撮合", "资金撮合", "债券撮合" }, rows.Select(r => r.Field<string>("组合类型")));
        }
    }
}
