/*
 * A WPF control that takes its look from a default style keyed to its own type, and gives itself a
 * fresh CompQuotePanelViewModel as DataContext when it has none at construction, so its template
 * can bind to the quote rows with no outside setup.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompQuotePanel: Control
    {
        private CompQuotePanelViewModel CompQuotePanelViewModel
        {
            get
            {
                return this.DataContext as CompQuotePanelViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        static CompQuotePanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompQuotePanel), new FrameworkPropertyMetadata(typeof(CompQuotePanel)));
        }

        public CompQuotePanel()
        {
            // A DataContext assigned after construction, for example from XAML, replaces this one.
            if (CompQuotePanelViewModel == null)
            {
                CompQuotePanelViewModel = new CompQuotePanelViewModel();
            }
        }
    }
}
