/*
 * A display tile for one backlog item. It exposes a title, a title colour, a corner icon, a count
 * colour and two integer counts as WPF dependency properties, so its markup can bind to them and
 * callers can set them directly or through bindings. The control holds no logic of its own. Each
 * value lives in the dependency property system, and each CLR property is only a typed wrapper
 * over GetValue and SetValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompBacklogItemInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CompBacklogItemInfo : UserControl
    {
        public CompBacklogItemInfo()
        {
            // Builds the visual tree from the paired markup; named parts and bindings exist only
            // after this call.
            InitializeComponent();
        }
        /// <summary>
        /// Icon and Title default to null, so nothing shows there until a caller supplies them.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(CompBacklogItemInfo), new PropertyMetadata(null));

        /// <summary>
        /// Typed as SolidColorBrush rather than Brush, so a gradient or image brush is rejected;
        /// the default is transparent.
        /// </summary>
        public static readonly DependencyProperty TitleBackgroundProperty = DependencyProperty.Register(
            "TitleBackground", typeof(SolidColorBrush), typeof(CompBacklogItemInfo), new PropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(CompBacklogItemInfo), new PropertyMetadata(null));

        /// <summary>
        /// Both counts default to 0 and accept any Int32, including negatives; nothing here clamps
        /// them.
        /// </summary>
        public static readonly DependencyProperty TradeApprovedCountProperty = DependencyProperty.Register(
            "TradeApprovedCount", typeof(Int32), typeof(CompBacklogItemInfo), new PropertyMetadata(0));

        public static readonly DependencyProperty UnTradeApprovedCountProperty = DependencyProperty.Register(
            "UnTradeApprovedCount", typeof(Int32), typeof(CompBacklogItemInfo), new PropertyMetadata(0));

        public static readonly DependencyProperty CountBackgroundProperty = DependencyProperty.Register(
            "CountBackground", typeof(SolidColorBrush), typeof(CompBacklogItemInfo), new PropertyMetadata(Brushes.White));
        /// <summary>
        /// 计数颜色
        /// </summary>
        public SolidColorBrush CountBackground
        {
            get { return (SolidColorBrush)GetValue(CountBackgroundProperty); }
            // Bindings, styles and animations write the dependency property directly and skip this
            // setter, so logic added here would not always run.
            set
            {
                SetValue(CountBackgroundProperty, value);
            }
        }
        public Int32 TradeApprovedCount
        {
            get { return (Int32)GetValue(TradeApprovedCountProperty); }
            set
            {
                SetValue(TradeApprovedCountProperty, value);
            }
        }
        public Int32 UnTradeApprovedCount
        {
            get { return (Int32)GetValue(UnTradeApprovedCountProperty); }
            set
            {
                SetValue(UnTradeApprovedCountProperty, value);
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
            }
        }
        /// <summary>
        /// 右下角标
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        /// <summary>
        /// 标题色
        /// </summary>
        public SolidColorBrush TitleBackground
        {
            get { return (SolidColorBrush)GetValue(TitleBackgroundProperty); }
            set
            {
                SetValue(TitleBackgroundProperty, value);
            }
        }
    }
}
