/*
 * Checks the model validation layer. ValidateObj runs the attribute rules on an object and fills
 * ErrorInfos, keyed by property name. ValidateProps checks only the named properties. AddError and
 * RemoveError maintain the per-property message lists behind GetErrors, HasErrors and the
 * ErrorsChanged event. Checking on each property change stays off until
 * ModifyValidateAfterPropertyChanged(true) is called.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.Attibutes;

namespace ZALRIREN.Tests.Models
{
    public class ValidationTests
    {
        [Fact]
        public void EmptyRepoInfo_FailsValidation_ListingMissingFields()
        {
            var info = new PledgeRepoInfo();

            Assert.False(info.ValidateObj());
            // The keys are sorted so the check does not depend on ErrorInfos' own order, and each
            // key holds a single message.
            Assert.Equal(new[] { "InbkQuoteMethod", "QuoteSide", "RepoDays", "RepoRate" }, info.ErrorInfos.Keys.OrderBy(k => k));
            Assert.Equal("请选择报价方式", info.ErrorInfos["InbkQuoteMethod"].Single());

            info.InbkQuoteMethod = 1;
            info.QuoteSide = 1;
            info.RepoDays = 7;
            info.RepoRate = 0.02m;
            // Filling the four reported fields is enough for the object to validate.
            Assert.True(info.ValidateObj());
        }

        [Fact]
        public void EmptyBondOrder_FailsValidation_NamingTheElementsToFill()
        {
            var order = new BondOrder { BondInfo = new BondInfo() };

            Assert.False(order.ValidateObj());
            // BondOrder reports its missing parts under the Selected… properties, not under the id
            // fields those selections fill.
            Assert.Equal(new[] { "SelectedBond", "SelectedOwnerTrade", "SelectedPortFolio", "SelectedTradeRival" }, order.ErrorInfos.Keys.OrderBy(k => k));
            Assert.False(order.BondInfo.ValidateObj());
            Assert.Equal(new[] { "CleanPrice", "ParvalueTotal" }, order.BondInfo.ErrorInfos.Keys.OrderBy(k => k));
            Assert.Equal("请填写券面总额", order.BondInfo.ErrorInfos["ParvalueTotal"].Single());
        }

        [Fact]
        public void Errors_StandBeforeWarnings_DuplicatesIgnored()
        {
            var info = new PledgeRepoInfo();
            var changes = 0;
            info.ErrorsChanged += (s, e) => changes++;

            // The bool marks a warning. Errors are listed newest first, ahead of warnings, and
            // re-adding e2 is ignored, so only three ErrorsChanged events fire.
            info.AddError("A", "w", true);
            info.AddError("A", "e1", false);
            info.AddError("A", "e2", false);
            info.AddError("A", "e2", false);

            Assert.Equal(new[] { "e2", "e1", "w" }, info.GetErrors("A").Cast<string>());
            Assert.Equal(3, changes);

            // A null message removes every message for the property, and HasErrors turns false.
            info.RemoveError("A", null);
            Assert.False(info.HasErrors);
        }

        [Fact]
        public void ValidateProps_ChecksListedFieldsOnly_AndClearsTheirOldErrors()
        {
            var info = new PledgeRepoInfo();
            // The stale error on RepoDays is replaced by the new check's message, and no other
            // property is checked.
            info.AddError("RepoDays", "old", false);

            Assert.False(info.ValidateProps(new List<string> { "RepoDays" }));
            Assert.Equal(new[] { "RepoDays" }, info.ErrorInfos.Keys);
            Assert.Equal("请填写回购天数", info.ErrorInfos["RepoDays"].Single());
        }

        [Fact]
        public void ValidateAfterPropertyChanged_RechecksTheChangedField()
        {
            var info = new PledgeRepoInfo();
            // With change validation off, setting RepoDays to 0 records no error.
            info.RepoDays = 0;
            Assert.False(info.HasErrors);

            info.ModifyValidateAfterPropertyChanged(true);
            info.RepoDays = 5;
            // Once enabled, setting 0 adds an error on RepoDays, and setting 5 again clears it.
            info.RepoDays = 0;
            Assert.True(info.ErrorInfos.ContainsKey("RepoDays"));
            info.RepoDays = 5;
            Assert.False(info.HasErrors);
        }

        [Fact]
        public void Attributes_RejectEmptyZeroAndWrongTypes()
        {
            // DecimalNotZero rejects zero, null and non-decimal values. FormatErrorMessage ignores
            // its argument and returns the label plus a suffix chosen by the input type.
            var amount = new DecimalNotZeroAttribute("回购金额", InpuType.选择, FormatErrorMessageType.ReadOnly);
            Assert.False(amount.IsValid(0m));
            Assert.False(amount.IsValid(null));
            Assert.False(amount.IsValid("abc"));
            Assert.True(amount.IsValid(1.5m));
            Assert.Equal("回购金额必选", amount.FormatErrorMessage("x"));

            var days = new IntNotZeroAttribute("回购天数", InpuType.填写);
            // A double is rejected even when it is a number; only an int passes.
            Assert.False(days.IsValid(1.5));
            Assert.True(days.IsValid(7));

            // FCRequired treats whitespace as missing, while NotNull accepts an empty string.
            Assert.False(new FCRequiredAttribute("组合").IsValid(" "));
            Assert.True(new NotNullAttribute("净价", InpuType.填写).IsValid(""));
        }
    }
}
