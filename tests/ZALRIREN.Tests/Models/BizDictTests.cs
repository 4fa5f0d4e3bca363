/*
 * Checks the business dictionaries built through BizDictFactorySelector. A scenario enum picks a
 * factory, and that factory builds a label dictionary for a BizDictEnum, narrowed first by the
 * scenario and then by the caller's include or exclude lists. CreateBizDict returns an untyped
 * value that the tests cast to Dictionary<int, string>, while CreateStrongTypedBizDict compares
 * equal to a dictionary with string keys.
 */
using System.Collections.Generic;
using Xunit;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Models
{
    public class BizDictTests
    {
        /// <summary>
        /// Asks the shared selector instance for the factory of the given scenario.
        /// </summary>
        private static IBizDictFactory Factory(BizDictFactoryEnum scenario) =>
            BizDictFactorySelector.Instance.CreateBizDictFactory(scenario);

        [Fact]
        public void Selector_GivesScenarioFactory_WhichGivesFilteredLabels()
        {
            // In the bond trade scenario only directions 1 and 2 are left, with string keys.
            var dict = Factory(BizDictFactoryEnum.BondTrade).CreateStrongTypedBizDict(BizDictEnum.EntrustDirection);

            Assert.Equal(new Dictionary<string, string> { { "1", "买入" }, { "2", "卖出" } }, dict);
        }

        [Fact]
        public void PledgeScenario_OffersRepoDirections()
        {
            var dict = (Dictionary<int, string>)Factory(BizDictFactoryEnum.Pledge).CreateBizDict(BizDictEnum.EntrustDirection);

            // The pledge scenario keeps only directions 3 and 4.
            Assert.Equal(new[] { 3, 4 }, dict.Keys);
        }

        [Fact]
        public void DescriptionsNameTheirTables()
        {
            var common = Factory(BizDictFactoryEnum.None);

            Assert.NotNull(common.CreateBizDict(BizDictEnum.TargetType));
            Assert.NotNull(common.CreateBizDict(BizDictEnum.PriceMode));
            // For None the untyped dictionary is null, but the strong-typed one is empty, so its
            // callers need no null check.
            Assert.Null(common.CreateBizDict(BizDictEnum.None));
            Assert.Empty(common.CreateStrongTypedBizDict(BizDictEnum.None));
        }

        [Fact]
        public void QuoteMethodWithoutUnDiffer_DropsUnDifferOnly()
        {
            // QuoteMethodWithoutUnDiffer leaves keys 1, 2 and 3.
            var dict = (Dictionary<int, string>)Factory(BizDictFactoryEnum.None).CreateBizDict(BizDictEnum.QuoteMethodWithoutUnDiffer);

            Assert.Equal(new[] { 1, 2, 3 }, dict.Keys);
        }

        [Fact]
        public void CallerFilter_AppliesAfterScenario()
        {
            // The third argument excludes key 1. After the bond trade scenario's own narrowing, 2
            // and 4 remain.
            var dict = (Dictionary<int, string>)Factory(BizDictFactoryEnum.BondTrade)
                .CreateBizDict(BizDictEnum.QuoteMethod, null, new List<int> { 1 });

            Assert.Equal(new[] { 2, 4 }, dict.Keys);
        }

        [Fact]
        public void FilterDict_IncludeWinsOverExclude_NoFilterKeepsInstance()
        {
            var dict = new Dictionary<int, string> { { 1, "a" }, { 2, "b" }, { 3, "c" } };

            // Key 1 is both included and excluded and is kept, so include wins. With no lists,
            // FilterDict returns the same instance rather than a copy.
            Assert.Equal(new[] { 1 }, dict.FilterDict(new List<int> { 1 }, new List<int> { 1 }).Keys);
            Assert.Same(dict, dict.FilterDict());
        }
    }
}
