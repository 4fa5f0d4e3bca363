/*
 * Loads layout data from the workbooks in the program's config folder and checks the system
 * default template's fields, their formats and the indicator groups. A second test hides the
 * format workbook to see that loading still completes with nothing loaded. The last test exercises
 * SearchFieldProvider on its own. The ProgramFolderFiles collection keeps these tests from running
 * at the same time as other tests in that collection, since one of them renames a file in the
 * program folder.
 */
using System.IO;
using System.Linq;
using Xunit;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.Utility;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// The layout dialog's data: the fields and templates LayoutService reads from the workbooks
    /// shipped beside the program, and the field set and search its view models keep.
    /// </summary>
    [Collection("ProgramFolderFiles")]
    public class LayoutServiceTests
    {
        private static FieldDefinition Field(string fieldName, string header = null)
        {
            return new FieldDefinition { FieldName = fieldName, Header = header ?? fieldName };
        }

        [Fact]
        public void Workbooks_ReadIntoTheSystemTemplateAndIndicatorGroups()
        {
            var service = new LayoutService(null);
            // EnsureInit returns a task; Wait gives true only if it finishes within ten seconds,
            // so a load that hangs fails the test instead of blocking it.
            Assert.True(service.EnsureInit().Wait(10000));

            var template = service.LayoutData.Collection[LayoutService.SystemDefault];
            var fields = template.TextCollection.Cast<FieldDefinition>().ToList();
            Assert.True(template.IsSystemDefault);
            // The detail sheet's order; 组合编号 has no format row and is left out.
            Assert.Equal(new[] { "组合名称", "市值", "浮动盈亏", "总损益", "总损益杠杆前规模", "久期", "到期收益率" }, fields.Select(f => f.FieldName));
            Assert.Equal("总损益/杠杆前规模", fields[4].Header);
            var value = fields[1];
            // 市值 is summed both in the grand total and in each group.
            Assert.True(value.IsTotalSum && value.IsGroupSum);
            Assert.Equal(("N2Setting", "LyLightweightCell"), (value.TextSetting, value.CellStyle));
            Assert.Equal((false, false, null, null), (fields[0].IsTotalSum, fields[0].IsGroupSum, fields[0].TextSetting, fields[0].CellStyle));
            Assert.Equal(("N4Setting", false), (fields[6].TextSetting, fields[6].IsTotalSum));

            Assert.Equal(new[] { "规模", "收益", "风险" }, service.LayoutData.Indicators.Keys);
            Assert.Equal(new[] { "浮动盈亏", "总损益", "总损益/杠杆前规模" }, service.LayoutData.Indicators["收益"]);
            Assert.Equal(new[] { "市值" }, service.LayoutData.Indicators["规模"]);
        }

        [Fact]
        public void MissingFormatWorkbook_LeavesNoTemplateButEndsTheLoad()
        {
            var format = Path.Combine(PathConstants.ConfigPath, "demo指标数据格式定义.xlsx");
            // The workbook is renamed away and put back in the finally block, so later tests find
            // it even if an assertion fails.
            File.Move(format, format + ".away");
            try
            {
                var service = new LayoutService(null);

                Assert.True(service.EnsureInit().Wait(10000));
                Assert.Empty(service.LayoutData.Collection);
                Assert.Empty(service.LayoutData.Indicators);
            }
            finally
            {
                File.Move(format + ".away", format);
            }
        }

        [Fact]
        public void SearchFieldProvider_FindsFieldsByPartOfNameOrHeader_OncePerField()
        {
            var fields = new SearchFieldProvider();
            // Fields are found by field name or by header, without regard to case: "dur" finds
            // Duration, whose header is 久期.
            fields.UpdateItems(new[] { Field("总损益杠杆前规模", "总损益/杠杆前规模"), Field("浮动盈亏"), Field("Duration", "久期") });
            // The same field under another header is not added again.
            fields.AddItem(Field("浮动盈亏", "浮盈"));
            var tree = new SearchFieldProvider();
            // The tree's search entries carry only a header.
            tree.AddItem(new FieldDefinition { Header = "市值" });
            tree.AddItem(new FieldDefinition { Header = "久期" });

            // Filter answers the matching entries, and Find reduces them to their headers.
            string[] Find(SearchFieldProvider provider, string text) =>
                ((ZALRIREN.Framework.BaseControls.ISourceProvider)provider).Filter(text).Cast<FieldDefinition>().Select(f => f.Header).ToArray();
            Assert.Equal(new[] { "总损益/杠杆前规模" }, Find(fields, "杠杆"));
            Assert.Equal(new[] { "久期" }, Find(fields, "dur"));
            Assert.Equal(new[] { "浮动盈亏" }, Find(fields, "盈"));
            // Empty text finds every entry, in the order added.
            Assert.Equal(new[] { "市值", "久期" }, Find(tree, ""));
        }
    }
}
