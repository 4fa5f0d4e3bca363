/*
 * Forwards paging and data calls to an attached ZalrirenPagerBar, which holds the items and the
 * page state. The navigation and page-size methods first change the bar's page and then return its
 * CurrentPageItems, so callers get the items of the page they moved to. The append and
 * source-update methods return nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Thin facade over a ZalrirenPagerBar: every call throws InvalidOperationException until
    /// SetPagerBar has been called, and page moves return the bar's current page items.
    /// </summary>
    public class ZalrirenPager
    {
        private ZalrirenPagerBar _pagerBar;

        /// <summary>
        /// Internal, so only code in this assembly attaches the bar; passing null makes every later
        /// call throw again.
        /// </summary>
        internal void SetPagerBar(ZalrirenPagerBar pagerBar) => _pagerBar = pagerBar;

        private void CheckPagerBar()
        {
            if (_pagerBar is null)
            {
                throw new InvalidOperationException("Pager对象没有关联PagerBar，无法执行操作");
            }
        }

        public List<object> NextPage()
        {
            // Checked on every call rather than once, because the bar can be replaced or cleared
            // through SetPagerBar at any time.
            CheckPagerBar();
            _pagerBar.NextPage();
            return _pagerBar.CurrentPageItems;
        }

        public List<object> LastPage()
        {
            CheckPagerBar();
            _pagerBar.LastPage();
            return _pagerBar.CurrentPageItems;
        }

        public List<object> GotoEndPage()
        {
            CheckPagerBar();
            _pagerBar.GotoEndPage();
            return _pagerBar.CurrentPageItems;
        }

        public List<object> GotoBeginPage()
        {
            CheckPagerBar();
            _pagerBar.GotoBeginPage();
            return _pagerBar.CurrentPageItems;
        }

        public List<object> GotoPageOf(int pageIndex)
        {
            CheckPagerBar();
            _pagerBar.GotoPageOf(pageIndex);
            return _pagerBar.CurrentPageItems;
        }

        public List<object> SetPageSize(int pageSize)
        {
            CheckPagerBar();
            _pagerBar.SetPageSize(pageSize);
            return _pagerBar.CurrentPageItems;
        }

        public void AppendItem(object item)
        {
            CheckPagerBar();
            _pagerBar.AppendItem(item);
        }

        public void AppendItems(IEnumerable items)
        {
            CheckPagerBar();
            _pagerBar.AppendItems(items);
        }

        public void UpdateSource(IEnumerable newSource)
        {
            CheckPagerBar();
            _pagerBar.UpdateSource(newSource);
        }
    }
}
