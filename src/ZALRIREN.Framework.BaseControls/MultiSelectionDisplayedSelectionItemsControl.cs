/*
 * Items control for the selections shown in the input box. Each item gets a
 * MultiSelectionSelectionItem container, and the formatter and display member path come from the
 * nearest Searcher ancestor, or are null when there is none.
 */
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 输入框中展示的选择项。显示关闭按钮和内容。
    /// </summary>
    public class MultiSelectionDisplayedSelectionItemsControl : ItemsControl, IMultiSelectionFormatterSource
    {
        public ISearchItemFormatter GetFormatter() =>
            VisualUtil.FindVisualParent<Searcher>(this)?.SourceProvider?.Formatter;

        public string GetDisplayMemberPath() =>
            VisualUtil.FindVisualParent<Searcher>(this)?.DisplayMemberPath;

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MultiSelectionSelectionItem();
        }
    }
}
