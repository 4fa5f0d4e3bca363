// Stand-in for the Alnonex platform's anchorable pane (Alnonex.AvalonDock.Layout).
using System;
using System.ComponentModel;
using System.Windows;
using Alnonex.AvalonDock.Controls;

namespace Alnonex.AvalonDock.Layout
{
    /// <summary>
    /// A pane of a docking manager holding one piece of content, shown in a floating window.
    /// </summary>
    public class LayoutAnchorable
    {
        public double FloatingWidth { get; set; }

        public double FloatingHeight { get; set; }

        public string Title { get; set; }

        public object Content { get; set; }

        public string ContentId { get; set; }

        /// <summary>
        /// The class, assembly and setting the content was created from, kept with the pane.
        /// </summary>
        public string ContentClassName { get; set; }

        public string ContentDllName { get; set; }

        public string ContentSettingName { get; set; }

        /// <summary>
        /// True: closing the pane closes it; false: closing only hides its window.
        /// </summary>
        public bool ForceClose { get; set; }

        /// <summary>
        /// Raised before the pane closes; a handler can cancel.
        /// </summary>
        public event EventHandler<CancelEventArgs> Closing;

        /// <summary>
        /// Raised once the pane has closed and left the layout.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Adds the pane to the manager's layout. The strategy would choose the docking side, and
        /// docking is not rebuilt, so the pane waits there to be floated.
        /// </summary>
        public void AddToLayout(DockingManager manager, AnchorableShowStrategy strategy)
        {
            if (manager.Layout.LockLayout)
            {
                throw new InvalidOperationException("The layout is locked.");
            }
            manager.Layout._anchorables.Add(this);
        }

        /// <summary>
        /// Shows the content in a new floating window of the manager, owned by the manager's
        /// window, with the pane's floating size and title.
        /// </summary>
        public void Float(DockingManager manager)
        {
            var window = new LayoutFloatingWindowControl
            {
                Owner = Window.GetWindow(manager),
                Width = FloatingWidth,
                Height = FloatingHeight,
                Title = Title,
                Content = Content
            };
            window.Closing += (s, e) =>
            {
                if (!ForceClose)
                {
                    e.Cancel = true;
                    window.Hide();
                    return;
                }
                Closing?.Invoke(this, e);
            };
            window.Closed += (s, e) =>
            {
                manager._floatingWindows.Remove(window);
                manager.Layout._anchorables.Remove(this);
                Closed?.Invoke(this, EventArgs.Empty);
            };
            manager._floatingWindows.Add(window);
            window.Show();
        }
    }
}
