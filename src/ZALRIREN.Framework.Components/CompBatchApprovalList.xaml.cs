/*
 * Exposes BatchLabelText as a dependency property so a parent can set, bind or style the label
 * string. Apart from loading the XAML in the constructor, there is no other logic here.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBatchApprovalList.xaml 的交互逻辑
    /// </summary>
    public partial class CompBatchApprovalList : UserControl
    {
        public CompBatchApprovalList()
        {
            InitializeComponent();
        }

        #region Dependency Properties
        public string BatchLabelText
        {
            // With nothing set or bound, this returns the registered default, an empty string
            // rather than null.
            get
            {
                return (string)GetValue(BatchLabelTextProperty);
            }
            set
            {
                SetValue(BatchLabelTextProperty, value);
            }
        }
        //BatchLabelText
        public static readonly DependencyProperty BatchLabelTextProperty =
            DependencyProperty.Register("BatchLabelText", typeof(string), typeof(CompBatchApprovalList), new PropertyMetadata(""));
        #endregion Dependency Properties
    }
}
