/*
 * Code-behind for a control whose button Click handler forwards to a callback that the owner
 * assigns.
 */
using ZALRIREN.Framework.BaseControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompQuoteCancel.xaml 的交互逻辑
    /// </summary>
    public partial class CompQuoteCancel : UserControl
    {
        public CompQuoteCancel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When this is null, clicking the button does nothing.
        /// </summary>
        public Action CancleClick { get; set; }

        private void ZalrirenButton_Click(object sender, RoutedEventArgs e)
        {
            CancleClick?.Invoke();
        }
    }
}
