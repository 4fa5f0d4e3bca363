/*
 * A WPF user control that holds a batch result string in a dependency property, so callers can set
 * it directly or bind it through the WPF property system.
 */
namespace ZALRIREN.Framework.Components
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// CompBatchResultPanel.xaml 的交互逻辑
    /// </summary>
    public partial class CompBatchResultPanel : UserControl
    {
        public CompBatchResultPanel()
        {
            InitializeComponent();
        }

        public string BatchResultText
        {
            // WPF bindings bypass this wrapper and call GetValue/SetValue directly, so any extra
            // logic belongs in the property metadata rather than here.
            get { return (string)GetValue(BatchResultTextProperty); }
            set { SetValue(BatchResultTextProperty, value); }
        }

        public static readonly DependencyProperty BatchResultTextProperty =
            DependencyProperty.Register("BatchResultText", typeof(string), typeof(CompBatchResultPanel), new PropertyMetadata(""));
    }
}
