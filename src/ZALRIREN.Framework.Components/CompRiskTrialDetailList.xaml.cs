/*
 * A risk trial detail list control whose code-behind only exposes a title text dependency
 * property, empty by default, that a parent can set or bind; the constructor loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 风险试算明细列表组件.
    /// </summary>
    public partial class CompRiskTrialDetailList : UserControl
    {
        /// <summary>
        /// 标题文本.
        /// </summary>
        public string LabelText
        {
            get { return (string)this.GetValue(LabelTextProperty); }
            set { this.SetValue(LabelTextProperty, value); }
        }
        /// <summary>
        /// 标题文本.
        /// </summary>
        public static readonly DependencyProperty LabelTextProperty =
            DependencyProperty.Register("LabelText", typeof(string), typeof(CompRiskTrialDetailList), new PropertyMetadata(string.Empty));

        /// <summary>
        /// 构造函数
        /// </summary>
        public CompRiskTrialDetailList()
        {
            // Loads the XAML and creates its named elements, so it must run before they are used.
            InitializeComponent();
        }
    }
}
