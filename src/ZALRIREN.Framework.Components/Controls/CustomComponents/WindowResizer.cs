using System;
using System.Windows;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// Resizes a window by dragging elements of it that act as its edges.
    /// </summary>
    public class WindowResizer
    {
        private readonly Window _window;
        private double _grabOffset;

        public WindowResizer(Window window)
        {
            _window = window;
        }

        /// <summary>
        /// Makes the element the window's bottom edge: dragging it sets the window's height.
        /// </summary>
        public void AddResizerDown(UIElement element)
        {
            element.MouseLeftButtonDown += (s, e) =>
            {
                // Keeps the gap between the cursor and the bottom edge, so the edge does not jump
                // to the cursor. For example, height 400 grabbed at Y 395 keeps 5.
                _grabOffset = _window.ActualHeight - e.GetPosition(_window).Y;
                // Capture keeps MouseMove arriving after the cursor leaves the element.
                element.CaptureMouse();
                e.Handled = true;
            };
            element.MouseMove += (s, e) =>
            {
                if (element.IsMouseCaptured)
                {
                    _window.Height = Math.Max(_window.MinHeight, e.GetPosition(_window).Y + _grabOffset);
                }
            };
            element.MouseLeftButtonUp += (s, e) => element.ReleaseMouseCapture();
        }
    }
}
