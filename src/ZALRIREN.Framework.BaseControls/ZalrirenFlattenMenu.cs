/*
 * Runs a fold-out menu whose item containers are ZalrirenFlattenMenuItem: hovering an item makes
 * it CurrentItem unless a clicked item is fixed, closing the menu clears the selection, and a
 * favorites StarMenu collects starred third-level entries. Width is driven only through
 * ExpandedWidth and IsFold; each internal write raises _isUpdateWidthInternal around
 * SetCurrentValue so the Width callback lets it through, while any other Width change throws.
 * FixCurrentItem, UnfixCurrentItem, TryChangeCurrentItem and OnIsOpenChanged share the _IsFixed
 * flag. OnApplyTemplate has to run before item changes can reset the scroll viewer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    [TemplatePart(Name = PartName_SecondMenuAreaScrollViewer, Type = typeof(ScrollViewer))]
    public class ZalrirenFlattenMenu : ItemsControl
    {
        #region 常量
        private const string PartName_SecondMenuAreaScrollViewer = "PART_SecondMenuAreaScrollViewer";
        
        private const string PartName_PART_MenuArea = "PART_MenuArea";
        #endregion

        #region 字段
        /// <summary>
        /// True only while an internal SetCurrentValue on Width is running; OnWidthChanged throws
        /// whenever it is false.
        /// </summary>
        private bool _isUpdateWidthInternal;

        /// <summary>
        /// Set by a click through FixCurrentItem; while true, hovering other items does not change
        /// CurrentItem. Cleared by UnfixCurrentItem or when the menu closes with an item selected.
        /// </summary>
        private bool _IsFixed;

        private Grid _menuArea;

        /// <summary>
        /// Null until OnApplyTemplate finds the part, or if the template lacks it; callers use ?.
        /// so a missing part only skips scrolling.
        /// </summary>
        private ScrollViewer _scrollViewer;
        #endregion

        #region 依赖属性
        /// <summary>
        /// Folding sets Width to NaN so the menu sizes to its content; unfolding restores
        /// ExpandedWidth.
        /// </summary>
        public static readonly DependencyProperty IsFoldProperty =
            DependencyProperty.Register("IsFold", typeof(bool), typeof(ZalrirenFlattenMenu), new PropertyMetadata(false, IsFoldChangedCallback));

        public static readonly DependencyProperty MenuCommandProperty =
            DependencyProperty.Register("MenuCommand", typeof(ICommand), typeof(ZalrirenFlattenMenu), new PropertyMetadata(null));

        public static readonly DependencyProperty StarCommandProperty =
            DependencyProperty.Register("StarCommand", typeof(ICommand), typeof(ZalrirenFlattenMenu), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to NaN, so an unfolded menu stays auto-sized until a width is given.
        /// </summary>
        public static readonly DependencyProperty ExpandedWidthProperty =
            DependencyProperty.Register("ExpandedWidth", typeof(double), typeof(ZalrirenFlattenMenu), new PropertyMetadata(double.NaN, ExpandedWidthChangedCallback));

        /// <summary>
        /// Each change through FixCurrentItem or TryChangeCurrentItem unselects the previous value
        /// first, so only one item stays selected.
        /// </summary>
        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register("CurrentItem", typeof(ZalrirenFlattenMenuItem), typeof(ZalrirenFlattenMenu), new PropertyMetadata(null));

        /// <summary>
        /// Only the change to false has an effect: it clears the selection and the fixed flag.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(ZalrirenFlattenMenu), new PropertyMetadata(default(bool), IsOpenChangedCallback));

        /// <summary>
        /// Filled per instance by the constructor with an ObservableCollection as Children;
        /// OnStarChanged and OnItemsSourceChanged cast Children to that type, so another collection
        /// type there makes those casts throw.
        /// </summary>
        public static readonly DependencyProperty StarMenuProperty =
            DependencyProperty.Register("StarMenu", typeof(IFlattenMenuItem), typeof(ZalrirenFlattenMenu), new PropertyMetadata(null));
        #endregion
        static ZalrirenFlattenMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenFlattenMenu), new FrameworkPropertyMetadata(typeof(ZalrirenFlattenMenu)));
            // Overriding the Width metadata routes every Width change on this type into
            // WidthChangedCallback, which is how direct Width writes get rejected.
            WidthProperty.OverrideMetadata(typeof(ZalrirenFlattenMenu), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.None, WidthChangedCallback));
            SetMenuRightAlignment();
        }

        /// <summary>
        /// 设置菜单文本右边缘对齐
        /// </summary>
        private static void SetMenuRightAlignment()
        {
            // Looks up a private static field of SystemParameters by reflection; if none is found,
            // field is null and the ?. below skips the write.
            var field = typeof(SystemParameters).GetField("_menuDropAlignment", BindingFlags.NonPublic | BindingFlags.Static);
            // The field is overwritten with false only when MenuDropAlignment currently reports
            // true.
            if (SystemParameters.MenuDropAlignment)
            {
                field?.SetValue(null, false);
                var alignment = SystemParameters.MenuDropAlignment;
            }
        }

        #region 属性
        public bool IsFold
        {
            get { return (bool)GetValue(IsFoldProperty); }
            set { SetValue(IsFoldProperty, value); }
        }

        public ICommand MenuCommand
        {
            get { return (ICommand)GetValue(MenuCommandProperty); }
            set { SetValue(MenuCommandProperty, value); }
        }

        public ICommand StarCommand
        {
            get { return (ICommand)GetValue(StarCommandProperty); }
            set { SetValue(StarCommandProperty, value); }
        }

        public double ExpandedWidth
        {
            get { return (double)GetValue(ExpandedWidthProperty); }
            set { SetValue(ExpandedWidthProperty, value); }
        }

        public ZalrirenFlattenMenuItem CurrentItem
        {
            get { return (ZalrirenFlattenMenuItem)GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public IFlattenMenuItem StarMenu
        {
            get { return (IFlattenMenuItem)GetValue(StarMenuProperty); }
            set { SetValue(StarMenuProperty, value); }
        }
        #endregion

        #region Override
        /// <summary>
        /// Every generated container is a ZalrirenFlattenMenuItem, which lets items call back into
        /// TryChangeCurrentItem and FixCurrentItem.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ZalrirenFlattenMenuItem();
        }

        /// <inheritdoc />
        /// <summary>When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as casts leave the fields null when a part is missing or is of another type.
            _scrollViewer = Template.FindName(PartName_SecondMenuAreaScrollViewer, this) as ScrollViewer;
            _menuArea = Template.FindName(PartName_PART_MenuArea, this) as Grid;
        }
        #endregion

        #region 依赖属性变化处理
        private static void WidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenFlattenMenu)?.OnWidthChanged();
        }

        //check because _isUpdateWidthInternal will be useless if someone sets width directly
        private void OnWidthChanged()
        {
            // Writes from OnIsFoldChanged and OnExpandedWidthChanged pass; any other Width change,
            // such as Width set in XAML or a style, throws.
            if (_isUpdateWidthInternal)
            {
                return;
            }
            throw new Exception("Set ExpandedWidth instead of setting Width directly");
        }

        private static void IsFoldChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenFlattenMenu)?.OnIsFoldChanged();
        }

        private static void ExpandedWidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenFlattenMenu)?.OnExpandedWidthChanged();
        }

        private static void IsOpenChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ZalrirenFlattenMenu)?.OnIsOpenChanged();
        }

        private void OnExpandedWidthChanged()
        {
            if (IsFold)
            {
                return;
            }
            // The flag must be raised before SetCurrentValue because the Width callback runs
            // synchronously inside it; resetting it afterwards keeps later outside writes
            // rejected.
            _isUpdateWidthInternal = true;
            // Applied only while expanded; a folded menu takes the new width when it unfolds.
            SetCurrentValue(WidthProperty, ExpandedWidth);
            _isUpdateWidthInternal = false;
        }

        private void OnIsFoldChanged()
        {
            // Example: with ExpandedWidth 240, folding writes NaN to Width and unfolding writes
            // 240 back; with ExpandedWidth still NaN, unfolding leaves Width auto.
            if (IsFold)
            {
                _isUpdateWidthInternal = true;
                SetCurrentValue(WidthProperty, Double.NaN);
                _isUpdateWidthInternal = false;
            }
            else
            {
                _isUpdateWidthInternal = true;
                SetCurrentValue(WidthProperty, ExpandedWidth);
                _isUpdateWidthInternal = false;
            }
        }
        #endregion
        public ZalrirenFlattenMenu()
        {
            // Each menu gets its own favorites root with an empty ObservableCollection, which
            // OnStarChanged and OnItemsSourceChanged then fill.
            StarMenu = new StarFlattenMenuItem
            {
                MenuTitle = "收藏夹",
                Children = new ObservableCollection<IFlattenMenuItem>(),
            };
        }

        /// <summary>
        /// Called when an item is clicked. The flag is set even when the item is already current,
        /// so a click after a hover only locks it in place.
        /// </summary>
        public void FixCurrentItem(ZalrirenFlattenMenuItem flattenMenuItem)
        {
            _IsFixed = true;

            if (CurrentItem == flattenMenuItem)
            {
                return;
            }

            // Switching items scrolls the second-level area back to the top and unselects the old
            // item; the caller marks the new one selected.
            _scrollViewer?.ScrollToHome();
            CurrentItem?.Unselect();
            CurrentItem = flattenMenuItem;
        }

        /// <summary>
        /// Called when the pointer enters a second-level container, so hover can move CurrentItem
        /// again.
        /// </summary>
        public void UnfixCurrentItem()
        {
            _IsFixed = false;
        }

        private void OnIsOpenChanged()
        {
            if (IsOpen)
            {
                return;
            }

            // Closing with nothing selected returns before _IsFixed is reset.
            if (CurrentItem == null)
            {
                return;
            }
            CurrentItem.IsSelected = false;
            CurrentItem = null;
            _IsFixed = false;
        }

        /// <summary>
        /// Hover path: returns true only when the item actually became current, so the caller marks
        /// it selected; returns false while fixed or when it is already current.
        /// </summary>
        internal bool TryChangeCurrentItem(ZalrirenFlattenMenuItem flattenMenuItem)
        {
            if (_IsFixed || CurrentItem == flattenMenuItem)
            {
                return false;
            }

            _scrollViewer?.ScrollToHome();
            CurrentItem?.Unselect();
            CurrentItem = flattenMenuItem;
            return true;
        }

        #region StarMenuChanged
        /// <summary>
        /// Called by a star toggle with its data item: true adds the item once, while false or null
        /// removes it, and removing an absent item does nothing. Checking the same item twice
        /// leaves one entry.
        /// </summary>
        public void OnStarChanged(IFlattenMenuItem item, bool? isChecked)
        {
            var starMenuItem = StarMenu;
            var children = (ObservableCollection<IFlattenMenuItem>)starMenuItem.Children;
            if (isChecked == true)
            {
                if (children.Contains(item))
                {
                    return;
                }
                children.Add(item);
            }
            else
            {
                children.Remove(item);
            }
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // A null source leaves the favorites untouched; a new source only adds entries and
            // never clears those from an earlier source.
            if (newValue == null)
            {
                return;
            }
            // OfType skips entries that are not IFlattenMenuItem instead of failing.
            var itemsSource = newValue.OfType<IFlattenMenuItem>();

            var children = (ObservableCollection<IFlattenMenuItem>)StarMenu.Children;

            // Walks exactly three levels: root items, their children and their grandchildren. Only
            // grandchildren with IsStared are collected, and null Children at either upper level
            // is skipped.
            foreach (var item1 in itemsSource)
            {
                if (item1.Children == null)
                {
                    continue;
                }
                foreach (var item2 in item1.Children)
                {
                    if (item2.Children == null)
                    {
                        continue;
                    }
                    foreach (var item3 in item2.Children)
                    {
                        if (item3.IsStared && !children.Contains(item3))
                        {
                            children.Add(item3);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
