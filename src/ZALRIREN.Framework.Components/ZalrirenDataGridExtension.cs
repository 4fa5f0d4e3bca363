/*
 * An attached property that mirrors a ZalrirenDataGrid's multi-row selection into a bound IList.
 * When the property gets a list, the change callback clears the grid's selection and selects each
 * item of the list. It then subscribes the event overload to SelectionChanged, and from then on
 * that overload adds and removes items in the same list as the selection changes. The two
 * callbacks share the name OnSelectedItemsChanged and differ only by their parameter types.
 */
using ZALRIREN.Framework.BaseControls;
using Alnonex.Framework.Api;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenDataGridExtension
    {
        /// <summary>
        /// Two-way by default, so a plain binding can write a new list back. Ordinary selection
        /// updates do not replace the value; they mutate the existing list in place.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached("SelectedItems", typeof(IList), typeof(ZalrirenDataGridExtension),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnSelectedItemsChanged));

        public static IList GetSelectedItems(DependencyObject obj)
        {
            return (IList)obj.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject obj, IList value)
        {
            obj.SetValue(SelectedItemsProperty, value);
        }

        private static void OnSelectedItemsChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so changes from selectors nested inside cells also arrive
            // here. Only changes raised by the grid itself are mirrored.
            if (e.OriginalSource != sender)
            {
                return;
            }
            // The list is read on every event, so it is always the one currently attached; added
            // items are applied before removed ones.
            var selectedItems = GetSelectedItems(sender as DependencyObject);
            foreach (var item in e.AddedItems)
            {
                selectedItems.Add(item);
            }
            foreach (var item in e.RemovedItems)
            {
                selectedItems.Remove(item);
            }
        }

        private static void OnSelectedItemsChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if (target is ZalrirenDataGrid dataGrid)
            {
                // Grids not in Extended mode are skipped entirely, with no initial sync and no
                // subscription. The mode is checked only when the property value changes.
                if (dataGrid.SelectionMode != DataGridSelectionMode.Extended)
                {
                    return;
                }
                // The handler is removed before Clear so the clear does not strip every item out
                // of the old list through the event.
                if (e.OldValue != null)
                {
                    dataGrid.SelectionChanged -= new SelectionChangedEventHandler(OnSelectedItemsChanged);
                }
                dataGrid.SelectedItems.Clear();
                if (e.NewValue is IList selectedItems)
                {
                    foreach (var item in selectedItems)
                    {
                        dataGrid.SelectedItems.Add(item);
                    }
                    // Subscribing only after the loop keeps the initial selection from echoing
                    // back into the same list as duplicate adds. A null new value leaves the grid
                    // cleared and unsubscribed.
                    dataGrid.SelectionChanged += new SelectionChangedEventHandler(OnSelectedItemsChanged);
                }
            }
        }
    }
}
