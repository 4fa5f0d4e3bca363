// Stand-in for the Alnonex platform's floating pane window (Alnonex.AvalonDock.Controls).
using System.Windows;
using System.Windows.Input;

namespace Alnonex.AvalonDock.Controls
{
    /// <summary>
    /// The window a floated pane is shown in.
    /// </summary>
    public class LayoutFloatingWindowControl : Window
    {
        /// <summary>
        /// True while the user drags the window.
        /// </summary>
        public bool IsDragging { get; private set; }

        /// <summary>
        /// Lets the user drag the window while the left mouse button is held; with the button
        /// already released the window stays where it is.
        /// </summary>
        public new void DragMove()
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            IsDragging = true;
            try
            {
                base.DragMove();
            }
            finally
            {
                IsDragging = false;
            }
        }
    }
}
