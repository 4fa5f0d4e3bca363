using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompAttachmentView.xaml 的交互逻辑
    /// </summary>
    public partial class CompAttachmentView : UserControl
    {
        /// <summary>
        /// Defaults to false, so the view stays editable unless the hosting screen sets it.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(CompAttachmentView), new PropertyMetadata(default(bool)));

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Null until a host assigns an order, so anything bound to it must handle null. No change
        /// callback is registered, so setting it runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty BondOrderProperty = DependencyProperty.Register(nameof(BondOrder), typeof(Framework.Models.BondOrder), typeof(CompAttachmentView), new PropertyMetadata(null));
        public Framework.Models.BondOrder BondOrder
        {
            get { return (Framework.Models.BondOrder)GetValue(BondOrderProperty); }
            set { SetValue(BondOrderProperty, value); }
        }
        public CompAttachmentView()
        {
            InitializeComponent();
        }
    }
}
