using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for the remarks used before on a menu, kept in the user's local
    /// RemarkCacheTable, the newest first, after the typed text.
    /// </summary>
    public class RemarkSearchBoxProvider : MatchSourceProvider<string>
    {
        private readonly IDataCenterContext _dataCenterContext;
        private readonly int _menuId;
        /// <summary>
        /// Snapshot of the table. Later saves are not seen until RefreshData runs.
        /// </summary>
        private List<string> _remarks;

        public RemarkSearchBoxProvider(IDataCenterContext dataCenterContext, int menuId)
        {
            _dataCenterContext = dataCenterContext;
            _menuId = menuId;
            // Loaded at once, so the first search already has a list.
            RefreshData();
        }

        public override ISearchItemFormatter Formatter => new TextFormatter<string>(x => x);

        /// <summary>
        /// Rereads the remarks, after an order form saved a new one.
        /// </summary>
        public void RefreshData()
        {
            // The newest come first by UpdateTime. Equal remark texts are all kept; nothing is
            // deduplicated.
            _remarks = _dataCenterContext.AppUserLocalDataService
                .QueryTable<RemarkCacheTable>(x => x.MenuId == _menuId)
                .OrderByDescending(p => p.UpdateTime)
                .Select(p => p.ParamValue)
                .ToList();
        }

        protected override bool AreEqual(string item, string comparedItem)
        {
            // Ordinal and case-sensitive, so "Abc" and "abc" are different remarks.
            return item == comparedItem;
        }

        protected override IEnumerable<string> Fetch(string text)
        {
            return _remarks;
        }

        /// <summary>
        /// The typed text comes first, unless it is a saved remark, so that it can be chosen as a
        /// new remark; a text typed before is not kept.
        /// </summary>
        protected override IEnumerable<string> Filter(string text, IEnumerable<string> exists)
        {
            var remarks = base.Filter(text, exists.Where(_remarks.Contains));
            // The saved-remark check is exact and case-sensitive. A text that differs from a saved
            // remark only in case is still put first.
            return string.IsNullOrEmpty(text) || _remarks.Contains(text) ? remarks : new[] { text }.Concat(remarks);
        }

        protected override string[] Texts(string item)
        {
            return new[] { item };
        }
    }
}
