/*
 * Trading-direction select box whose items come from a business dictionary and whose selected
 * background is recolored after every selection change. ItemsSource is built only once both
 * ItemsSourceKey and BusinessType are non-None. Both change callbacks run the same check, so the
 * two properties may be set in either order. Each selection change calls ModifyBorderBrush, which
 * writes MainBrush1 or MainBrush2 to VisualExt.SelectedBackProperty. The brush is chosen from the
 * comma-separated BuySelectIndexs list, or by the fixed index 0/1 rule when there is no usable
 * list. The constructor sets layout defaults, marks the field required and swaps the hard-coded
 * brushes for theme resources when they exist.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Extensions;
using ZALRIREN.Framework.BaseControls.Windows;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenTitleDirectionSelectBox : TitleSelectBox
    {
        /// <summary>
        /// Comma-separated item indexes, such as "0,2". A selected index found in the list gets
        /// MainBrush1 and any other index gets MainBrush2.
        /// </summary>
        public string BuySelectIndexs
        {
            get => (string)GetValue(BuySelectIndexsProperty);
            set => SetValue(BuySelectIndexsProperty, value);
        }

        public static readonly DependencyProperty ItemsSourceKeyProperty = DependencyProperty.Register("ItemsSourceKey", typeof(BizDictEnum), typeof(ZalrirenTitleDirectionSelectBox), new PropertyMetadata(BizDictEnum.None, OnItemsSourceKeyChanged));
        public static readonly DependencyProperty BusinessTypeProperty = DependencyProperty.Register("BusinessType", typeof(BizDictFactoryEnum), typeof(ZalrirenTitleDirectionSelectBox), new PropertyMetadata(BizDictFactoryEnum.None, OnBusinessTypeChanged));

        /// <summary>
        /// Defaults to null, which sends ModifyBorderBrush down the fixed index 0/1 path.
        /// </summary>
        public static readonly DependencyProperty BuySelectIndexsProperty = DependencyProperty.Register("BuySelectIndexs", typeof(string), typeof(ZalrirenTitleDirectionSelectBox), new PropertyMetadata(null));

        /// <summary>
        /// Rebuilds ItemsSource from the factory chosen by BusinessType. While either key is still
        /// None it does nothing, so any earlier ItemsSource is kept rather than cleared.
        /// </summary>
        private static void OnItemsSourceKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var targetControl = (ZalrirenTitleDirectionSelectBox)d;
            if (targetControl.ItemsSourceKey != BizDictEnum.None && targetControl.BusinessType != BizDictFactoryEnum.None)
            {
                targetControl.ItemsSource = BizDictFactorySelector.Instance.CreateBizDictFactory(targetControl.BusinessType).CreateStrongTypedBizDict(targetControl.ItemsSourceKey);
            }
        }

        /// <summary>
        /// Hex fallbacks assigned by the property initializers, which run before the constructor
        /// body. The constructor replaces them only when a matching theme resource is found.
        /// </summary>
        public Brush MainBrush1 { get; set; } = new BrushConverter().ConvertFromString("#DB383D") as SolidColorBrush; //卖出 

        public Brush MainBrush2 { get; set; } = new BrushConverter().ConvertFromString("#2CAB6A") as SolidColorBrush; //买入

        public Brush BackBrush { get; set; } = new BrushConverter().ConvertFromString("#3C342F") as SolidColorBrush; //未选中底色
        public Brush AccentBrush { get; set; } = new BrushConverter().ConvertFromString("#E37100") as SolidColorBrush; //选中底色

        /// <summary>
        /// With BuySelectIndexs "1,3", SelectedIndex 3 gets MainBrush1 and SelectedIndex 0 gets
        /// MainBrush2. With a null or empty list, or one with no integers, index 0 gets MainBrush1
        /// and index 1 gets MainBrush2. Any other index, including -1 for no selection, leaves the
        /// previous brush in place.
        /// </summary>
        private void ModifyBorderBrush()
        {
            if (!string.IsNullOrEmpty(BuySelectIndexs))
            {
                var selector = BuySelectIndexs.Split(',')
                    .ToList();

                var indexs = new List<int>();
                foreach(var s in selector)
                {
                    // Entries that fail to parse are skipped, so "1,,x" yields only 1.
                    // int.TryParse's default style accepts surrounding whitespace, so "1, 3" also
                    // yields 1 and 3.
                    if(int.TryParse(s, out int number))
                    {
                        indexs.Add(number);
                    }
                }

                // A list that yields no integers falls through to the fixed 0/1 mapping below, the
                // same as a missing list.
                if (indexs.Any())
                {
                    if (indexs.Contains(SelectedIndex))
                    {
                        this.SetValue(VisualExt.SelectedBackProperty, MainBrush1);
                    }
                    else
                    {
                        this.SetValue(VisualExt.SelectedBackProperty, MainBrush2);
                    }
                    // Returning here keeps the fixed 0/1 mapping below from overriding the
                    // list-based choice.
                    return;
                }
             
            }
            
            //卖出
            if(SelectedIndex == 0)
            {
                this.SetValue(VisualExt.SelectedBackProperty, MainBrush1);
            }
            //买入
            else if(SelectedIndex == 1)
            {
                this.SetValue(VisualExt.SelectedBackProperty, MainBrush2);
            }
        }

        /// <summary>
        /// Every selection change recomputes the background, including changes made from code or
        /// through a binding, not only user clicks.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            ModifyBorderBrush();
        }

        /// <summary>
        /// Same check as OnItemsSourceKeyChanged, so whichever of the two properties is set last
        /// triggers the build.
        /// </summary>
        private static void OnBusinessTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var targetControl = (ZalrirenTitleDirectionSelectBox)d;
            if (targetControl.ItemsSourceKey != BizDictEnum.None && targetControl.BusinessType != BizDictFactoryEnum.None)
            {
                targetControl.ItemsSource = BizDictFactorySelector.Instance.CreateBizDictFactory(targetControl.BusinessType).CreateStrongTypedBizDict(targetControl.ItemsSourceKey);
            }
        }

        public BizDictEnum ItemsSourceKey
        {
            get => (BizDictEnum)GetValue(ItemsSourceKeyProperty);
            set => SetValue(ItemsSourceKeyProperty, value);
        }

        public BizDictFactoryEnum BusinessType
        {
            get => (BizDictFactoryEnum)GetValue(BusinessTypeProperty);
            set => SetValue(BusinessTypeProperty, value);
        }

        public ZalrirenTitleDirectionSelectBox()
        {
            SetCurrentValue(TitlePartProperty, "交易方向");
            SetCurrentValue(VerticalAlignmentProperty, VerticalAlignment.Stretch);
            SetCurrentValue(HeightProperty, 28.0);
            SetCurrentValue(MaxWidthProperty, 200.0);
            // Items are key/value pairs: SelectedValue yields the Key and the displayed text is
            // the Value.
            SetCurrentValue(Selector.SelectedValuePathProperty, "Key");
            SetCurrentValue(ItemsControl.DisplayMemberPathProperty, "Value");
            SetCurrentValue(MarginProperty, new Thickness(109.5, 0, 0, 8));
            SetCurrentValue(RequiredFlag.IsRequiredProperty, true);

            var validate = Application.Current.TryFindResource("ToolTipErrorTemplate");
            if (validate != null)
            {
                var controlTemploote = validate as ControlTemplate;
                if (controlTemploote != null)
                {
                    SetCurrentValue(ErrorTemplateProperty, controlTemploote);
                }
            }

            // Each theme lookup overrides its default only when the resource exists and is a
            // Brush. Otherwise the hex color from the property initializer stays.
            var target1 = Application.Current.TryFindResource(ZalrirenColors.StatusError);
            if(target1 != null)
            {
                var brush1 = target1 as Brush;
                if(brush1 != null)
                {
                    this.MainBrush1 = brush1;
                }
            }

            var target2 = Application.Current.TryFindResource(ZalrirenColors.StatusSuccess);
            if (target2 != null)
            {
                var brush2 = target2 as Brush;
                if (brush2 != null)
                {
                    this.MainBrush2 = brush2;
                }
            }

            // AccentOpacity7 is looked up by a literal key, while the other three brushes use
            // ZalrirenColors keys.
            var target3 = Application.Current.TryFindResource("AccentOpacity7");
            if (target3 != null)
            {
                var brush3 = target3 as Brush;
                if (brush3 != null)
                {
                    this.BackBrush = brush3;
                }
            }

            var target4 = Application.Current.TryFindResource(ZalrirenColors.Accent);
            if (target4 != null)
            {
                var brush4 = target4 as Brush;
                if (brush4 != null)
                {
                    this.AccentBrush = brush4;
                }
            }
        }
    }
}
