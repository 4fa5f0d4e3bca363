/*
 * Checks what the search boxes' source providers find for typed text, with counterparties,
 * portfolios and traders answered by a TradingServer behind a DataCenterContext. The constructor
 * puts that context into the ComponentsContextFactory singleton before each test, and the
 * providers here are built without it. The remark test writes RemarkCacheTable rows to the user's
 * local data and deletes the user's UserData folder afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;
using TradingBackend;
using Xunit;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// What the search boxes' sources find for a typed text, through the components context the
    /// plug-in sets and the back-end stand-in.
    /// </summary>
    [Collection("ProgramFolderFiles")]
    public class SearchSourceTests
    {
        private const string User = "search-source-tests";

        private readonly DataCenterContext _dataCenter = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), User);

        public SearchSourceTests()
        {
            ComponentsContextFactory.Inst.SetContext(new UserContext(), _dataCenter, null, new CoreContext());
        }

        private static string[] Find(ISourceProvider provider, string text)
        {
            // Each found item is turned into the text the box shows, through the provider's own
            // formatter.
            return provider.Filter(text).Cast<object>().Select(provider.Formatter.GetItemText).ToArray();
        }

        private class CtpyNoProvider : ICtpyNoProvider
        {
            public string CtpyNo { get; set; }

            public string GetCtpyNo()
            {
                return CtpyNo;
            }
        }

        [Fact]
        public void CounterpartyAndPortfolioSources_FindByCodeOrName()
        {
            Assert.Equal(new[] { "C1002    示例证券股份有限公司" }, Find(new OutTradeRivalSourceProvider(), "证券"));
            Assert.Equal(new[] { "P102    回购融资组合" }, Find(new InnerTradeRivalSourceProvider(), "回购"));
            // Codes are matched without regard to case: "p10" finds P101 and P102.
            Assert.Equal(new[] { "P101    自营债券组合", "P102    回购融资组合" }, Find(new PortfolioSearchSourceProvider(), "p10"));
        }

        [Fact]
        public void TraderSources_FindTheChosenCounterpartysAndOwnTraders()
        {
            var ctpy = new CtpyNoProvider();
            var rivalTraders = new RivalTraderSourceProvider(ctpy);

            // With no counterparty chosen, the rival trader source finds nothing.
            Assert.Empty(Find(rivalTraders, ""));
            ctpy.CtpyNo = "C1001";
            Assert.Equal(new[] { "王五", "赵六" }, Find(rivalTraders, ""));
            Assert.Equal(new[] { "赵六" }, Find(rivalTraders, "赵"));
            Assert.Equal(new[] { "张三" }, Find(new ExecuteUserSourceProvider(), "张"));
            Assert.Equal(new[] { "T002" }, Find(new OwnerTraderSourceProvider(), "2"));
        }

        [Fact]
        public void RemarkSource_OffersTheTypedTextThenTheMenusRemarksNewestFirst()
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData", User);
            try
            {
                var local = _dataCenter.AppUserLocalDataService;
                local.InsertTable(new RemarkCacheTable { MenuId = 9, ParamValue = "首单", UpdateTime = DateTime.Now.AddDays(-1) });
                local.InsertTable(new RemarkCacheTable { MenuId = 9, ParamValue = "续做首单", UpdateTime = DateTime.Now });
                local.InsertTable(new RemarkCacheTable { MenuId = 10, ParamValue = "其他菜单首单", UpdateTime = DateTime.Now });
                // This provider is built before the fourth remark is written, so that remark is
                // found only after RefreshData.
                var remarks = new RemarkSearchBoxProvider(_dataCenter, 9);

                local.InsertTable(new RemarkCacheTable { MenuId = 9, ParamValue = "补充首单", UpdateTime = DateTime.Now.AddDays(1) });
                Assert.Equal(new[] { "续做首单", "首单" }, Find(remarks, "首单"));
                remarks.RefreshData();
                Assert.Equal(new[] { "补充首单", "续做首单", "首单" }, Find(remarks, "首单"));
                // The typed text comes first when it is not itself a stored remark. Stored remarks
                // follow, newest first, and only those of menu 9.
                Assert.Equal(new[] { "首", "补充首单", "续做首单", "首单" }, Find(remarks, "首"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
