/*
 * Builds a select box fed from a business dictionary chosen by two enum properties; a callback on
 * either property replaces ItemsSource once both are not None. Four plain brush properties start
 * from hex colors, and the constructor swaps each for an application resource when one is found
 * and is a Brush. It then copies the selected-background and accent brushes into VisualExt
 * attached properties. Layout, selection paths, the required flag and the error template are
 * seeded with SetCurrentValue.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Extensions;
using ZALRIREN.Framework.BaseControls.Windows;
using ZALRIREN.Framework.Models;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleSelectBox : TitleSelectBox
    {

        /// <summary>
        /// 字典项键属性
        /// </summary>
        public BizDictEnum ItemsSourceKey
        {
            get { return (BizDictEnum)GetValue(ItemsSourceKeyProperty); }
            set { SetValue(ItemsSourceKeyProperty, value); }
        }
        public static readonly DependencyProperty ItemsSourceKeyProperty =
            DependencyProperty.Register("ItemsSourceKey", typeof(BizDictEnum), typeof(ZalrirenTitleSelectBox),
              new PropertyMetadata(BizDictEnum.None, OnItemsSourceKeyChanged));

        /// <summary>
        /// 字典类型属性
        /// </summary>
        public BizDictFactoryEnum BusinessType
        {
            get { return (BizDictFactoryEnum)GetValue(BusinessTypeProperty); }
            set { SetValue(BusinessTypeProperty, value); }
        }
        public static readonly DependencyProperty BusinessTypeProperty =
            DependencyProperty.Register("BusinessType", typeof(BizDictFactoryEnum), typeof(ZalrirenTitleSelectBox),
              new PropertyMetadata(BizDictFactoryEnum.None,OnBusinessTypeChanged));

        /// <summary>
        /// Runs after ItemsSourceKey changes but rereads BusinessType as well, so whichever of the
        /// two is set last triggers the load. A None value on either side leaves the current
        /// ItemsSource untouched.
        /// </summary>
        private static void OnItemsSourceKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZalrirenTitleSelectBox Self = (ZalrirenTitleSelectBox)d;
            if (Self.ItemsSourceKey == BizDictEnum.None || Self.BusinessType == BizDictFactoryEnum.None)
                return;
            // The factory result is cast to IEnumerable before assignment, so a dictionary object
            // that is not enumerable throws at this point.
            Self.ItemsSource = (IEnumerable)BizDictFactorySelector.Instance.CreateBizDictFactory(Self.BusinessType).CreateStrongTypedBizDict(Self.ItemsSourceKey);
        }
        private static void OnBusinessTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZalrirenTitleSelectBox Self = (ZalrirenTitleSelectBox)d;
            if (Self.ItemsSourceKey == BizDictEnum.None || Self.BusinessType == BizDictFactoryEnum.None)
                return;
            Self.ItemsSource = (IEnumerable)BizDictFactorySelector.Instance.CreateBizDictFactory(Self.BusinessType).CreateStrongTypedBizDict(Self.ItemsSourceKey);
        }

        /// <summary>
        /// 不能勾选框颜色(红色特征色)
        /// </summary>
        public Brush MainBrush1 { set; get; } = (Brush)new BrushConverter().ConvertFromString("#DB383D");  
        /// <summary>
        /// 可能勾选框颜色(绿色特征色)
        /// </summary>
        public Brush MainBrush2 { set; get; } = (Brush)new BrushConverter().ConvertFromString("#2CAB6A");
        /// <summary>
        /// 选中背景色
        /// </summary>
        public Brush BackBrush { set; get; } = (Brush)new BrushConverter().ConvertFromString("#3C342F");
        /// <summary>
        /// 选中前景色
        /// </summary>
        public Brush AccentBrush { set; get; } = (Brush)new BrushConverter().ConvertFromString("#E37100");

        /// <summary>
        /// The four brush property initializers have already run when this body starts, so each
        /// brush keeps its hex default if its resource lookup below fails.
        /// </summary>
        public ZalrirenTitleSelectBox()
        {
            // These values go through SetCurrentValue, so a height, width, margin or alignment set
            // in XAML or bound afterwards replaces them.
            this.SetCurrentValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            this.SetCurrentValue(FrameworkElement.HeightProperty, 28d);
            this.SetCurrentValue(FrameworkElement.MaxWidthProperty, 200d);
            this.SetCurrentValue(Selector.SelectedValuePathProperty, "Key");
            this.SetCurrentValue(ItemsControl.DisplayMemberPathProperty, "Value");
            this.SetCurrentValue(FrameworkElement.MarginProperty, new Thickness(109.5, 0, 0, 8));
            this.SetCurrentValue(RequiredFlag.IsRequiredProperty, true);
            var tmpl = Application.Current.TryFindResource("ToolTipErrorTemplate");
            if (tmpl != null)
            {
                ControlTemplate temp = tmpl as ControlTemplate;
                if (temp != null)
                {
                    this.SetCurrentValue(Validation.ErrorTemplateProperty, temp);
                }
            }
            // TryFindResource returns null for a missing key and the as-cast drops resources that
            // are not brushes, so an absent or mistyped resource simply keeps the default brush.
            var mb1 = Application.Current.TryFindResource(ZalrirenColors.StatusError);
            if (mb1 != null)
            {
                Brush mb = mb1 as Brush;
                if (mb != null)
                {
                    MainBrush1 = mb;
                }
            }
            var mb2 = Application.Current.TryFindResource(ZalrirenColors.StatusSuccess);
            if (mb2 != null)
            {
                Brush mb = mb2 as Brush;
                if (mb != null)
                {
                    MainBrush2 = mb;
                }
            }
            var mb3 = Application.Current.TryFindResource("AccentOpacity7");
            if (mb3 != null)
            {
                Brush mb = mb3 as Brush;
                if (mb != null)
                {
                    BackBrush = mb;
                }
            }
            var mb4 = Application.Current.TryFindResource(ZalrirenColors.Accent);
            if (mb4 != null)
            {
                Brush mb = mb4 as Brush;
                if (mb != null)
                {
                    AccentBrush = mb;
                }
            }
            // SetValue stores local values, which take precedence over style setters for these
            // attached properties, and copies the current brush references. Reassigning BackBrush
            // or AccentBrush after construction does not update them, because those brushes are
            // plain properties without change notification.
            this.SetValue(VisualExt.SelectedBackProperty, BackBrush);
            this.SetValue(VisualExt.SelectedForeProperty, AccentBrush);
        }
    }
}
