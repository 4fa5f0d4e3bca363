using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// The popup list of the folded selections. The popup is outside the source's visual tree, so
    /// the list hands the source on to the cancel buttons in it.
    /// </summary>
    public class MultiSelectionFoldedSelectionItemsControl : ItemsControl, IMultiSelectionSourceProvider
    {
        private readonly IMultiSelectionSource _source;

        static MultiSelectionFoldedSelectionItemsControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelectionFoldedSelectionItemsControl), new FrameworkPropertyMetadata(typeof(MultiSelectionFoldedSelectionItemsControl)));
        }

        /// <summary>
        /// Kept as given and handed to every selection item that looks up for an
        /// IMultiSelectionSourceProvider.
        /// </summary>
        public MultiSelectionFoldedSelectionItemsControl(IMultiSelectionSource source)
        {
            _source = source;
        }

        public IMultiSelectionSource GetMultiSelectionSource()
        {
            return _source;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each folded selection gets a MultiSelectionSelectionItem, which finds the source
            // through this control.
            return new MultiSelectionSelectionItem();
        }
    }
}
