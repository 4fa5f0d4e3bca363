/*
 * User control that exposes a bindable OpenMenuCommand and gives itself a new
 * CompBacklogInfoViewModel as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBacklogInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CompBacklogInfo : UserControl
    {
        public static readonly DependencyProperty OpenMenuCommandProperty = DependencyProperty.Register("OpenMenuCommand",
            typeof(ICommand), typeof(CompBacklogInfo),
            new PropertyMetadata(default(ICommand)));

        public CompBacklogInfo()
        {
            InitializeComponent();
            // Set on the control itself, so any inherited DataContext is replaced, and a binding
            // placed on OpenMenuCommand with a plain path resolves against this view model.
            DataContext = new CompBacklogInfoViewModel();
        }

        public ICommand OpenMenuCommand
        {
            get { return (ICommand)GetValue(OpenMenuCommandProperty); }
            set { SetValue(OpenMenuCommandProperty, value); }
        }
    }
}
