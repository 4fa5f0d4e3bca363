/*
 * Code-behind for a shortcut-menu user control that exposes a bindable open-menu command. The
 * caller supplies its view model through InitDataContext after construction.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.PluginBase;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompShortCutMenu.xaml 的交互逻辑
    /// </summary>
    public partial class CompShortCutMenu : UserControl
    {
        public CompShortCutMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call replaces the DataContext with a new view model built from the three services.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, IPluginManager pluginManager)
        {
            this.DataContext = new CompShortCutMenuViewModel(dataCenterContext, loggerContext, pluginManager);
        }

        /// <summary>
        /// The property is registered without metadata, so its default is null and it has no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty OpenMenuCommandProperty =
            DependencyProperty.Register(
                nameof(OpenMenuCommand),
                typeof(ICommand),
                typeof(CompShortCutMenu)
            );


        /// <summary>
        /// XAML and bindings skip this wrapper and use the dependency property directly, so logic
        /// added here would not run for them.
        /// </summary>
        public ICommand OpenMenuCommand
        {
            get { return (ICommand)GetValue(OpenMenuCommandProperty); }
            set { SetValue(OpenMenuCommandProperty, value); }
        }
    }
}
