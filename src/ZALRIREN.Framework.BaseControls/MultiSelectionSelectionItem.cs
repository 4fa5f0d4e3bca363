using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// One selection shown as a tag with a cancel button; its DataContext is the selected item.
    /// </summary>
    public class MultiSelectionSelectionItem : ContentControl
    {
        public static readonly DependencyProperty DisplayTextProperty =
            DependencyProperty.Register(nameof(DisplayText), typeof(string), typeof(MultiSelectionSelectionItem), new PropertyMetadata(null));

        static MultiSelectionSelectionItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelectionSelectionItem), new FrameworkPropertyMetadata(typeof(MultiSelectionSelectionItem)));
        }

        public MultiSelectionSelectionItem()
        {
            // The searcher is found through visual parents, so the text is worked out again once
            // the item is in the tree.
            Loaded += (sender, args) => UpdateDisplayText();
        }

        /// <summary>
        /// The formatter's text of the selection, or null when a template shows it.
        /// </summary>
        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
            set { SetValue(DisplayTextProperty, value); }
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            // Content is the selection, so a new selection needs new text.
            UpdateDisplayText();
        }

        /// <summary>
        /// The searcher is found above the item, or through the folded list's source in a popup.
        /// </summary>
        private void UpdateDisplayText()
        {
            var searcher = VisualUtil.FindVisualParent<Searcher>(this)
                           ?? VisualUtil.FindVisualParent<IMultiSelectionSourceProvider>(this)?.GetMultiSelectionSource()?.GetSearcher();
            // With a template, the template shows the item and DisplayText stays null. Without a
            // searcher there is no formatter or path to use.
            DisplayText = searcher == null || ContentTemplate != null || ContentTemplateSelector != null
                ? null
                : SearchItemText.GetDisplayText(Content, searcher.SourceProvider?.Formatter, searcher.DisplayMemberPath);
        }
    }
}
