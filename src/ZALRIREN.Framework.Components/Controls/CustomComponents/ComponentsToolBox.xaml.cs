/*
 * Shows a floating tool window that lists the available custom components, grouped by menu into
 * expanders, and lets the user drag one out to open it as a floating docked pane. InitMenu loads
 * menus and components on a thread-pool worker and rebuilds the list on the UI thread. It refills
 * the static _componentLibrary keyed by component ID and keeps each menu's expanded state in
 * _openExpander. Pressing an item opens a MoveImage window with the item's glyph and drags it,
 * remembering the item in _textBlock. When the button is released, MoveImage calls InitCompoents,
 * which loads the component's assembly, creates it by reflection, wraps it in a ScrollViewer
 * inside a LayoutAnchorable and floats it in a DockingManager taken from CustomComponentContext.
 * Closing the window only hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Documents;
using System.Reflection;
using Alnonex.AvalonDock.Layout;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{

    /// <summary>
    /// ComponentsToolBox.xaml 的交互逻辑
    /// </summary>
    public partial class ComponentsToolBox : ZALRIREN.Framework.BaseControls.ZalrirenWindow
    {
        AdornerLayer mAdornerLayer;
        /// <summary>
        /// 已封装组件库，Int存储的为ComponentID
        /// </summary>
        public static Dictionary<int, ComponentInfo> _componentLibrary = new Dictionary<int, ComponentInfo>();
        /// <summary>
        /// 拖出的组件是否已显示
        /// </summary>
        private bool _ifShow;
        /// <summary>
        /// Menu ID to "expander is open", so InitMenu can restore what the user had expanded after
        /// a rebuild; BulletDecorator_MouseLeftButtonDown writes it.
        /// </summary>
        private Dictionary<int, bool> _openExpander;
        /// <summary>
        /// 列表模式，大小图标模式
        /// </summary>
        private bool _isListMode;
        /// <summary>
        /// Name TextBlock of the item last pressed, set in Component_MouseLeftButtonDown and read
        /// by InitCompoents after the drop; its Tag holds the component ID and its Text the
        /// component name.
        /// </summary>
        private TextBlock _textBlock;
        /// <summary>
        /// 组件库是否已显示
        /// </summary>
        public bool isShow;
        public ComponentsToolBox()
        {
            InitializeComponent();
            WindowResizer bh = new WindowResizer(this);
            bh.AddResizerDown(down);
            Owner = Application.Current.MainWindow;
            _openExpander = new Dictionary<int, bool>();
            // Returns at once; the list is filled later, when the queued UI work runs.
            InitMenu();
            WindowStartupLocation = WindowStartupLocation.Manual;
            // Position is set in Loaded because ActualWidth is only known after layout; e.g. owner
            // Left 100 and width 1200 with a tool box 250 wide gives Left = 100 + 1200 - 250 - 40
            // = 1010, and Top is the owner's Top plus 50.
            Loaded += (s, e) =>
            {
                Left = Owner.Left + Owner.ActualWidth - ActualWidth - 40;
                Top = Owner.Top + 50;
            };
        }
        /// <summary>
        /// 初始化菜单及组件列表
        /// </summary>
        public void InitMenu()
        {
            // Data is fetched off the UI thread, and all element work is posted back through
            // Dispatcher.BeginInvoke because WPF elements may only be created and changed on their
            // dispatcher thread.
            Alnonex.Framework.Utility.ThreadPoolManager.QueueWorkItem(() =>
            {
                var menuList = ComponentsDataProvider.GetMenuList();
                var componentList = ComponentsDataProvider.GetComponentCanUse();

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Clearing first lets the refresh button call this again without duplicates;
                    // _componentLibrary.Add below throws ArgumentException if the same component
                    // ID is added twice.
                    _componentLibrary.Clear();
                    Menu.Children.RemoveRange(0, Menu.Children.Count);
                    foreach (var item in menuList)
                    {
                        // Menus seen for the first time start collapsed; menus already known keep
                        // their state.
                        if (!_openExpander.ContainsKey(item.ID))
                        {
                            _openExpander.Add(item.ID, false);
                        }
                    }
                    // Keys of menus no longer returned are collected first and removed afterwards,
                    // since a Dictionary cannot be changed while it is being enumerated.
                    var removedKeys = new List<int>();
                    foreach (var item in _openExpander)
                    {
                        var removed = true;
                        foreach (var menu in menuList)
                        {
                            if (item.Key == menu.ID)
                            {
                                removed = false;
                            }
                        }

                        if (removed)
                        {
                            removedKeys.Add(item.Key);
                        }
                    }

                    foreach (var key in removedKeys)
                    {
                        _openExpander.Remove(key);
                    }

                    foreach (var menu in menuList)
                    {
                        Expander expander = new Expander();

                        // The header's Tag carries the menu ID, which
                        // BulletDecorator_MouseLeftButtonDown reads back to record the expanded
                        // state.
                        TextBlock textblock = new TextBlock() { Text = menu.Name, Tag = menu.ID };
                        expander.Header = textblock;
                        // The indexer cannot miss here because every menu ID was added to
                        // _openExpander above.
                        if (_openExpander[menu.ID])
                        {
                            expander.IsExpanded = true;
                        }

                        WrapPanel panel = new WrapPanel();
                        // Each menu rescans the whole component list, so a component appears under
                        // the menu whose ID equals its GroupID; a component whose GroupID matches
                        // no menu is neither shown nor put into _componentLibrary.
                        foreach (var component in componentList)
                        {
                            if (component.GroupID == menu.ID)
                            {
                                _componentLibrary.Add(component.ID, component);
                                // List mode stacks the rows vertically; otherwise the WrapPanel
                                // keeps its default horizontal wrapping of tiles.
                                if (_isListMode)
                                {
                                    panel.Orientation = Orientation.Vertical;
                                    panel.Children.Add(InitListIconsComponent(component));
                                }
                                else
                                {
                                    panel.Children.Add(InitlargeIconsComponent(component));
                                }
                            }
                        }
                        // Only menus with at least one component are shown, each followed by a
                        // 1-pixel-high TextBlock used as a separator line.
                        if (panel.Children.Count != 0)
                        {
                            expander.Content = panel;
                            Menu.Children.Add(expander);

                            BrushConverter bc = new BrushConverter();
                            TextBlock tb = new TextBlock() { Height = 1, Margin = new Thickness(5, 0, 5, 0), Width = 225, Background = (Brush)bc.ConvertFromString("#999999") };

                            Menu.Children.Add(tb);
                        }
                        else if (_openExpander.ContainsKey(menu.ID))
                        {
                            _openExpander.Remove(menu.ID);
                        }
                    }
                }));
            }, Amib.Threading.WorkItemPriority.Normal);
        }

        /// <summary>
        /// 返回放置ListIcons组件的Border
        /// </summary>
        private Border InitListIconsComponent(ComponentInfo component)
        {
            // Builds a row with the glyph and then the name. Component_MouseLeftButtonDown depends
            // on this shape: the Border's child is the StackPanel, the glyph is at index 0, and
            // the name, whose Tag is the component ID, is at index 1.
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Horizontal;
            stackPanel.Margin = new Thickness(18, 3, 0, 3);

            var text = new TextBlock();
            text.Style = (Style)MainGrid.FindResource("FontIcon");
            // The glyph text comes from ComponentsUtility.GetImageKey for the component name and
            // is drawn with the FontIcon style.
            text.Text = ComponentsUtility.GetImageKey(component.Name);
            text.FontSize = 14;
            text.Margin = new Thickness(6, 0, 5, 0);
            stackPanel.Children.Add(text);

            TextBlock textblock = new TextBlock();
            textblock.Text = component.Name;
            textblock.Tag = component.ID;
            textblock.VerticalAlignment = VerticalAlignment.Center;
            textblock.FontSize = 12;
            stackPanel.Children.Add(textblock);


            Border border = new Border()
            {
                Width = 235,
            };
            // Removing before adding keeps the handler attached only once; on a fresh Border the
            // removal does nothing.
            border.MouseLeftButtonDown -= Component_MouseLeftButtonDown;
            border.MouseLeftButtonDown += Component_MouseLeftButtonDown;
            border.Child = stackPanel;
            border.Uid = this.Title;

            return border;
        }

        /// <summary>
        /// 返回存有LargeIcons组件的Border
        /// </summary>
        private Border InitlargeIconsComponent(ComponentInfo component)
        {


            // Tile variant with the same child order as the list row: a larger glyph above a name
            // that wraps at 60 units inside a 70 by 80 border.
            StackPanel stackPanel = new StackPanel();
            var text = new TextBlock();
            text.Style = (Style)MainGrid.FindResource("FontIcon");
            text.Text = ComponentsUtility.GetImageKey(component.Name);
            text.FontSize = 24;
            text.Margin = new Thickness(21, 10, 21, 0);
            stackPanel.Children.Add(text);

            TextBlock textblock = new TextBlock();
            textblock.Text = component.Name;
            textblock.Tag = component.ID;
            textblock.HorizontalAlignment = HorizontalAlignment.Center;
            textblock.TextAlignment = TextAlignment.Center;
            textblock.Margin = new Thickness(0, 5, 0, 10);
            textblock.FontSize = 12;
            textblock.Width = 60;
            textblock.TextWrapping = TextWrapping.Wrap;
            stackPanel.Children.Add(textblock);


            Border border = new Border()
            {
                Height = 80,
                Width = 70,
                BorderThickness = new Thickness(1.5)
            };
            border.MouseLeftButtonDown -= Component_MouseLeftButtonDown;
            border.MouseLeftButtonDown += Component_MouseLeftButtonDown;
            border.Child = stackPanel;
            border.Uid = this.Title;
            return border;
        }

        /// <summary>
        /// 拖拽菜单列表里的组件
        /// </summary>
        private void Component_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The cursor position is measured relative to the event source, so only
            // FrameworkElement sources are handled.
            if (!(e.Source is FrameworkElement))
                return;

            StackPanel stackpanel = VisualTreeHelper.GetChild(sender as Border, 0) as StackPanel;
            TextBlock imageTextblock = VisualTreeHelper.GetChild(stackpanel, 0) as TextBlock;

            // A new glyph element is built rather than reusing the original, because a WPF element
            // can have only one parent.
            var _image = new TextBlock();
            _image.Style = (Style)MainGrid.FindResource("FontIcon");
            _image.Text = imageTextblock.Text;
            _image.HorizontalAlignment = HorizontalAlignment.Center;
            _image.VerticalAlignment = VerticalAlignment.Center;
            _image.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            _image.FontSize = 24;
            var element = VisualTreeHelper.GetChild(stackpanel, 1);
            _textBlock = element as TextBlock;
            MoveImage move = new MoveImage();
            var p = Mouse.GetPosition(e.Source as FrameworkElement);
            // The position is converted to screen coordinates and passed through
            // DpiDetector.SetPiont before it places the drag window.
            var pPoint = (e.Source as FrameworkElement).PointToScreen(p);
            DpiDetector.SetPiont(ref pPoint);
            if (move == null || !move.IsVisible)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                // A press at (500, 300) puts the drag window at (470, 274), under the cursor.
                move.Left = pPoint.X - 30;
                move.Top = pPoint.Y - 26;
                move.Topmost = true;
                move.AddImage(_image, this);
                move.Show();
            }
            // Window.DragMove needs the left button to be down and moves the window until it is
            // released; the release is then handled by MoveImage, which calls InitCompoents.
            move.DragMove();
        }



        /// <summary>
        /// 初始化组件
        /// </summary>
        public void InitCompoents()
        {
            // The field is copied once into a local, and the rest of the method reads only this
            // copy.
            var _textBlock = this._textBlock;
            try
            {
                POINT point;
                // GetCursorPos returns the cursor in screen pixels; it goes through
                // DpiDetector.SetPiont so it can be compared with Left and Top.
                GetCursorPos(out point);
                Point p = new Point()
                {
                    X = point.X,
                    Y = point.Y
                };
                DpiDetector.SetPiont(ref p);
                // Only a drop outside the fixed 235 by 450 rectangle at the window's top-left
                // creates a component. With Left 1010 and Top 150, a drop at (1100, 300) does
                // nothing and a drop at (800, 300) creates one.
                if (p.X < Left || p.X > Left + 235 || p.Y < Top || p.Y > Top + 450)
                {
                    if (!_ifShow)
                    {
                        // The assembly path is PathConstants.RootPath followed by the stored
                        // AssemblyLocation. (int)_textBlock.Tag unboxes the component ID, and a
                        // lookup of an ID no longer in the library throws into the catch block
                        // below.
                        Assembly assembly = Assembly.LoadFile(Framework.Utility.PathConstants.RootPath + _componentLibrary[(int)_textBlock.Tag].AssemblyLocation);
                        var dragLayout = new Alnonex.AvalonDock.Layout.LayoutAnchorable();
                        dragLayout.FloatingWidth = _componentLibrary[(int)_textBlock.Tag].Width;
                        dragLayout.FloatingHeight = _componentLibrary[(int)_textBlock.Tag].Height;
                        dragLayout.Title = _componentLibrary[(int)_textBlock.Tag].Name;
                        // The class named by ClassName must accept the new pane and the docking
                        // manager's MsgToken as constructor arguments, and the result is used as a
                        // CustomComponentBase.
                        var content = assembly.CreateInstance(_componentLibrary[(int)_textBlock.Tag].ClassName, false, BindingFlags.CreateInstance, null, new object[] { dragLayout, CustomComponentContext.Instance.Global.DockingManager?.MsgToken }, null, null) as CustomComponentBase;
                        content.ID = (int)_textBlock.Tag;
                        // A component whose IsShow is false stops the method before anything is
                        // added to a layout.
                        if (!content.IsShow)
                        {
                            return;
                        }
                        var sc = new ScrollViewer();
                        sc.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                        sc.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                        sc.Content = content;
                        // Both scroll bars are Auto unless the component turns one off.
                        if (!content.IsHorizontalScrollBarVisibility)
                        {
                            sc.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                        }
                        if (!content.IsVerticalScrollBarVisibility)
                        {
                            sc.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                        }
                        dragLayout.Content = sc;
                        dragLayout.ContentId = _textBlock.Text;
                        dragLayout.ContentClassName = _componentLibrary[(int)_textBlock.Tag].ClassName;
                        dragLayout.ContentDllName = _componentLibrary[(int)_textBlock.Tag].AssemblyLocation;
                        dragLayout.ContentSettingName = "ComponentsToolBox";
                        dragLayout.ForceClose = true;
                        // AbortWork is attached to both Closing and Closed, so it is called on
                        // each of the two events; DragLayout_Closed then releases the component.
                        dragLayout.Closing += content.AbortWork;
                        dragLayout.Closed += content.AbortWork;
                        dragLayout.Closed += DragLayout_Closed;
                        if (CustomComponentContext.Instance.Global.DockingManager != null && !CustomComponentContext.Instance.Global.DockingManager.Layout.LockLayout)/////修正布局锁定状态下拖拽显示组件出错
                        {
                            // On this path the window is placed under the cursor by the _ifShow
                            // block further down, in the same call.
                            dragLayout.AddToLayout(CustomComponentContext.Instance.Global.DockingManager, Alnonex.AvalonDock.Layout.AnchorableShowStrategy.Most);
                            dragLayout.Float(CustomComponentContext.Instance.Global.DockingManager);
                            content.MsgToken = CustomComponentContext.Instance.Global.DockingManager.MsgToken;
                            _ifShow = true;
                        }
                        else if (CustomComponentContext.Instance.Global.CurrentDockingManager != null)
                        {
                            // Fallback target when the main manager is missing or its layout is
                            // locked; here the window is placed right away.
                            dragLayout.AddToLayout(CustomComponentContext.Instance.Global.CurrentDockingManager, Alnonex.AvalonDock.Layout.AnchorableShowStrategy.Most);
                            dragLayout.Float(CustomComponentContext.Instance.Global.CurrentDockingManager);
                            // The last floating window is taken to be the one just made by Float.
                            var window = CustomComponentContext.Instance.Global.CurrentDockingManager.FloatingWindows.Last();
                            if (!window.IsDragging)
                            {

                                // Centres the window horizontally on the cursor: p.X 800 and width
                                // 400 give Left 600, with Top 10 above the cursor. The Tag joins
                                // the ID and name as a string, so ID 12 with name "A" gives "12A".
                                window.Left = p.X - _componentLibrary[(int)_textBlock.Tag].Width / 2;
                                window.Top = p.Y - 10;
                                window.Tag = (int)_textBlock.Tag + _componentLibrary[(int)_textBlock.Tag].Name;
                                window.Activate();
                                // DragMove lets the user keep moving the new window while the
                                // button is still held.
                                window.DragMove();
                            }
                        }
                    }
                    // Runs straight after creation on the main-manager path and resets _ifShow
                    // once an anchorable is found. If none is found, _ifShow stays true and the
                    // next drop skips creation.
                    if (_ifShow)
                    {
                        var drags = CustomComponentContext.Instance.Global.DockingManager.Layout.Descendents().OfType<Alnonex.AvalonDock.Layout.LayoutAnchorable>().ToArray();
                        if (drags.Length > 0)
                        {
                            var window = CustomComponentContext.Instance.Global.DockingManager.FloatingWindows.Last();
                            if (!window.IsDragging)
                            {
                                window.Left = p.X - _componentLibrary[(int)_textBlock.Tag].Width / 2;
                                window.Top = p.Y - 10;
                                window.Activate();
                                window.DragMove();
                            }
                            _ifShow = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with stack trace and inner exception and shown to the user, so
                // no exception reaches the MoveImage handler.
                Alnonex.Framework.Utility.LoggerHelper.Logger.Error(string.Format("组件库打开组件失败[InitComponent]\n{0}\n{1}", ex.StackTrace, ex.InnerException), ex);
                Framework.BaseControls.ZalrirenMessageBox.Show(ex, "错误", "创建组件失败！" + ex.Message);
            }
        }

        private void DragLayout_Closed(object sender, EventArgs e)
        {
            // The pane's Content is the ScrollViewer built in InitCompoents, and its Content is
            // the component. The component is marked Disposed, and failures in
            // ComponentsUtility.DisposeChildren are only logged.
            var content = ((sender as Alnonex.AvalonDock.Layout.LayoutAnchorable).Content as System.Windows.Controls.ContentControl).Content as CustomComponentBase;
            if (!content.Disposed)
            {
                content.Disposed = true;
            }
            if (Content != null)
            {
                try
                {
                    ComponentsUtility.DisposeChildren(content);
                }
                catch (Exception ex)
                {
                    Alnonex.Framework.Utility.LoggerHelper.Logger.Error("释放资源失败。失败原因：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Win32 call that fills pt with the cursor position in screen coordinates.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern bool GetCursorPos(out POINT pt);
        /// <summary>
        /// Cancelling the close and hiding keeps this instance and its state, so it can be shown
        /// again; isShow records that it is hidden.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Hide();
            isShow = false;
            e.Cancel = true;
        }

        /// <summary>
        /// Toggles the expander's ToggleButton (child 0 of the BulletDecorator) and stores the new
        /// state under the menu ID found in the header TextBlock's Tag (content of child 1). The
        /// indexer adds the key if it is missing.
        /// </summary>
        private void BulletDecorator_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var bullet = sender as BulletDecorator;
            var toggleButton = VisualTreeHelper.GetChild(bullet, 0) as ToggleButton;
            var contentPresenter = VisualTreeHelper.GetChild(bullet, 1) as ContentPresenter;
            var text = contentPresenter.Content as TextBlock;
            if (toggleButton.IsChecked == false)
            {
                toggleButton.IsChecked = true;
                if (text != null)
                    _openExpander[(int)text.Tag] = true;
            }
            else
            {
                toggleButton.IsChecked = false;
                if (text != null)
                    _openExpander[(int)text.Tag] = false;
            }
        }

        /// <summary>
        /// Reloads menus and components from ComponentsDataProvider and rebuilds the whole list.
        /// </summary>
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            InitMenu();
        }

        private void RefreshButton_Loaded(object sender, RoutedEventArgs e) { }

        /// <summary>
        /// The argument is not used; any update triggers a full reload.
        /// </summary>
        private void UpdateComponentList(ComponentInfo component)
        {
            InitMenu();
        }
    }
}
