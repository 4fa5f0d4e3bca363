/*
 * Builds a combo box whose items come from a business dictionary selected by two enum properties,
 * and gives it fixed form defaults. A change to either ItemsSourceKey or BusinessType runs a
 * callback. Once both values are not None, the callback asks the factory selector for that
 * business type's factory and replaces ItemsSource with the dictionary it creates for the key. The
 * constructor seeds selection paths, margin, width, the required flag and the error template
 * through SetCurrentValue.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleComboBox : TitleComboBox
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
            DependencyProperty.Register("ItemsSourceKey", typeof(BizDictEnum), typeof(ZalrirenTitleComboBox),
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
            DependencyProperty.Register("BusinessType", typeof(BizDictFactoryEnum), typeof(ZalrirenTitleComboBox),
              new PropertyMetadata(BizDictFactoryEnum.None, OnBusinessTypeChanged));

        /// <summary>
        /// Both callbacks reread both properties, so the order in which XAML sets them does not
        /// matter. For example, if BusinessType is set first, the call returns early because the
        /// key is still None, and setting ItemsSourceKey afterwards loads the list. Setting either
        /// one back to None returns early and leaves the previous ItemsSource in place.
        /// </summary>
        private static void OnItemsSourceKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            ZalrirenTitleComboBox Self = (ZalrirenTitleComboBox)d;
            if (Self.ItemsSourceKey == BizDictEnum.None || Self.BusinessType == BizDictFactoryEnum.None)
                return;
            // The created dictionary is cast to IEnumerable, so a result that is not enumerable
            // throws InvalidCastException here.
            Self.ItemsSource = (IEnumerable)BizDictFactorySelector.Instance.CreateBizDictFactory(Self.BusinessType).CreateStrongTypedBizDict(Self.ItemsSourceKey);

        }
        private static void OnBusinessTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZalrirenTitleComboBox Self = (ZalrirenTitleComboBox)d;
            if (Self.ItemsSourceKey == BizDictEnum.None || Self.BusinessType == BizDictFactoryEnum.None)
                return;
            Self.ItemsSource = (IEnumerable)BizDictFactorySelector.Instance.CreateBizDictFactory(Self.BusinessType).CreateStrongTypedBizDict(Self.ItemsSourceKey);
        }
        public ZalrirenTitleComboBox() : base()
        {
            this.SetCurrentValue(Searcher.IsClearButtonEnabledProperty, false);
            // These paths expect each item to expose Key and Value members, so SelectedValue
            // yields the key while the list displays the value.
            this.SetCurrentValue(System.Windows.Controls.Primitives.Selector.SelectedValuePathProperty, "Key");
            this.SetCurrentValue(ItemsControl.DisplayMemberPathProperty, "Value");
            this.SetCurrentValue(FrameworkElement.MarginProperty, new Thickness(109.5, 0, 0, 8));
            this.SetCurrentValue(FrameworkElement.MaxWidthProperty, 200d);
            this.SetCurrentValue(RequiredFlag.IsRequiredProperty, true);
            // The error template is replaced only when the resource exists and is a
            // ControlTemplate; otherwise the inherited template stays.
            var tmpl = Application.Current.TryFindResource("ToolTipErrorTemplate");
            if (tmpl != null)
            {
                ControlTemplate temp = tmpl as ControlTemplate;
                if (temp != null)
                {
                    this.SetCurrentValue(Validation.ErrorTemplateProperty, temp);
                }
            }
        }
    }
}
