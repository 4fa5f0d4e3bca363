/*
 * Carries a title string, BatchApprovalResultText, as a dependency property so a parent can set or
 * bind it. The constructor only loads the XAML, and the class holds no other state or logic.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBatchApprovalResultPanel.xaml 的交互逻辑
    /// </summary>
    public partial class CompBatchApprovalResultPanel : UserControl
    {
        public CompBatchApprovalResultPanel()
        {
            InitializeComponent();
        }
        #region Dependency Properties
        /// <summary>
        /// 标题
        /// </summary>
        public string BatchApprovalResultText
        {
            // Returns the effective value by WPF precedence: local, bound or styled. With nothing
            // supplied, that is the registered empty string.
            get
            {
                return (string)GetValue(BatchApprovalResultTextProperty);
            }
            // SetValue writes a local value, which outranks style setters. On a property holding a
            // one-way binding, it replaces that binding.
            set
            {
                SetValue(BatchApprovalResultTextProperty, value);
            }
        }

        //BatchApprovalResultText
        public static readonly DependencyProperty BatchApprovalResultTextProperty =
            DependencyProperty.Register("BatchApprovalResultText", typeof(string), typeof(CompBatchApprovalResultPanel), new PropertyMetadata(""));
        #endregion Dependency Properties
    }
}
