/*
 * Shows the folded (not displayed) selections of a multi-selection in a popup above this border
 * when the pointer enters it. It hides the popup once the pointer has left both the border and the
 * popup. The popup and its items control are built on the first hover and reused. Each new opening
 * fills them with a fresh ObservableCollection from IMultiSelectionSource.GetFoldedItems. The
 * source keeps that list in step through AddSelectedItem, RemoveSelectedItem and
 * RequestUpdatingFoldedSelectionItems. Closing runs on a background task that polls hit testing
 * and sends UI work to the dispatcher.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 用来容纳被折叠选择项的计数器的容器。被折叠的选择项会在此处弹出。
    /// </summary>
    public class MultiSelectionCountIndicatorContainer : Border
    {
        private MultiSelectionFoldedSelectionItemsControl _itemsControl;
        private Popup _popup;
        /// <summary>
        /// Cleared when the pointer enters the border or the popup, and set when it leaves either.
        /// The delayed close acts only if the flag is still set, so moving from the border into the
        /// popup keeps the popup open.
        /// </summary>
        private bool _shouldClose;
        /// <summary>
        /// Set when a removed item was missing from the popup's list, and consumed by
        /// RequestUpdatingFoldedSelectionItems.
        /// </summary>
        private bool _itemsDirty;

        /// <summary>
        /// The class override opens the popup. The MouseEnter handler attached in AttachMouseEvent
        /// only cancels a pending close.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            ShowFoldedSelectionByPopup();
        }

        private void AttachMouseEvent()
        {
            MouseLeave += OnMouseLeave;
            MouseEnter += OnMouseEnter;
            _popup.MouseLeave += OnMouseLeave;
            _popup.MouseEnter += OnMouseEnter;
        }

        private void OnMouseEnter(object sender, MouseEventArgs args)
        {
            _shouldClose = false;
        }

        private void OnMouseLeave(object sender, MouseEventArgs args)
        {
            _shouldClose = true;
            BeginClosing();
        }

        private void BeginClosing()
        {
            // The continuation runs on a thread-pool thread, so the 200 ms polling sleeps don't
            // block the UI. It waits as long as the pointer is over this border, then hides the
            // popup only if no later enter has cleared _shouldClose.
            Task.Delay(200).ContinueWith(t =>
                {
                    while (CheckHitTestForThis())
                    {
                        System.Threading.Thread.Sleep(200);
                    }

                    if (_shouldClose)
                    {
                        Dispatcher.Invoke(HideFoldedSelectionByPopup);
                    }
                }
            );
        }

        private bool CheckHitTestForThis()
        {
            bool success = false;
            // Hit testing and Mouse.GetPosition need the UI thread, so the check is sent through
            // Dispatcher.Invoke and its result comes back through the captured local.
            Dispatcher.Invoke(() =>
            {
                var hitTestResult = VisualTreeHelper.HitTest(this, Mouse.GetPosition(this));
                success = hitTestResult != null;
            });
            return success;
        }

        private void ShowFoldedSelectionByPopup()
        {
            // An open popup is left alone, so a repeated enter does not rebuild its list.
            if (_popup != null && _popup.IsOpen)
            {
                return;
            }

            var itemsSource = GetItemsSource();
            if (_popup == null)
            {
                _itemsControl = new MultiSelectionFoldedSelectionItemsControl(itemsSource)
                {
                    Margin = new Thickness(32)
                };
                var searcher = itemsSource.GetSearcher();
                // Item template and template selector follow the searcher's SelectionTemplate and
                // SelectionTemplateSelector one way, so folded items use the same templates as the
                // searcher's selections.
                BindingHelper.InternalBinding(
                    _itemsControl, 
                    ItemsControl.ItemTemplateProperty, 
                    searcher, 
                    new PropertyPath("(0)", Searcher.SelectionTemplateProperty, BindingMode.OneWay),
                    BindingMode.OneWay);
                BindingHelper.InternalBinding(
                    _itemsControl, 
                    ItemsControl.ItemTemplateSelectorProperty, 
                    searcher, 
                    new PropertyPath("(0)", Searcher.SelectionTemplateSelectorProperty, BindingMode.OneWay),
                    BindingMode.OneWay);
                // StaysOpen stops outside clicks from closing the popup, which leaves closing to
                // the mouse-leave logic.
                _popup = new Popup
                {
                    Margin = new Thickness(-32),
                    AllowsTransparency = true,
                    PlacementTarget = this,
                    Placement = PlacementMode.Top,
                    Child = _itemsControl,
                    StaysOpen = true,
                    PopupAnimation = PopupAnimation.Fade
                };
                // Subscribed only here, together with the one-time popup creation, so no handler
                // is added twice.
                AttachMouseEvent();
            }

            itemsSource.GetDisplayedCount();
            var items = itemsSource.GetFoldedItems();
            // Each opening replaces the previous list. AddSelectedItem and RemoveSelectedItem then
            // edit this collection in place.
            _itemsControl.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<object>(items);
            _popup.IsOpen = true;
        }

        private void HideFoldedSelectionByPopup()
        {
            _popup.IsOpen = false;
        }

        private IMultiSelectionSource GetItemsSource()
        {
            var source = VisualUtil.FindVisualParent<IMultiSelectionSource>(this);
            if (source == null)
            {
                throw new System.Exception("Can not find the parent IMultiSelectionSource of MultiSelectionCountIndicatorContainer");
            }

            // Every lookup also registers this container with the source through
            // SetCounterIndicator.
            source.SetCounterIndicator(this);
            return source;
        }

        private void UpdateFoldedSelectionItems()
        {
            var itemsSource = GetItemsSource();
            // With nothing displayed, the popup list is emptied and the popup is hidden.
            if (itemsSource.GetDisplayedCount() == 0)
            {
                ((System.Collections.ObjectModel.ObservableCollection<object>)_itemsControl.ItemsSource).Clear();
                HideFoldedSelectionByPopup();
                return;
            }

            var items = itemsSource.GetFoldedItems();
            _itemsControl.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<object>(items);
            if (_itemsControl.Items.Count == 0)
            {
                HideFoldedSelectionByPopup();
            }
        }

        /// <summary>
        /// Does nothing before the first hover, because the items control and its list don't exist
        /// yet.
        /// </summary>
        internal void AddSelectedItem(object item)
        {
            ((System.Collections.ObjectModel.ObservableCollection<object>)_itemsControl?.ItemsSource)?.Add(item);
        }

        internal void RemoveSelectedItem(object item)
        {
            if (_itemsControl?.ItemsSource == null)
            {
                return;
            }

            // A failed remove means the popup list no longer matches the source. The list is
            // flagged so the next request rebuilds it from GetFoldedItems.
            if (!((System.Collections.ObjectModel.ObservableCollection<object>)_itemsControl.ItemsSource).Remove(item))
            {
                _itemsDirty = true;
                return;
            }

            if (_itemsControl.Items.Count == 0)
            {
                HideFoldedSelectionByPopup();
            }
        }

        internal void RequestUpdatingFoldedSelectionItems()
        {
            // Rebuilds only after a failed removal. Otherwise the list kept by AddSelectedItem and
            // RemoveSelectedItem is left as is.
            if (!_itemsDirty)
            {
                return;
            }

            _itemsDirty = false;
            UpdateFoldedSelectionItems();
        }

        internal FrameworkElement GetFoldedItemsControl()
        {
            return _itemsControl;
        }

        internal void CloseFoldedItemsPanel()
        {
            HideFoldedSelectionByPopup();
        }
    }
}
