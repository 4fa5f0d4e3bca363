using System.Windows;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// Converts between the screen's pixels and WPF's device-independent units.
    /// </summary>
    public static class DpiDetector
    {
        /// <summary>
        /// Turns a point in screen pixels into the units window positions use, at the main
        /// window's scale; the point is left as it is while the main window is not shown.
        /// </summary>
        public static void SetPiont(ref Point point)
        {
            // FromVisual gives null while the main window has no presentation source, as before it
            // is shown.
            var source = PresentationSource.FromVisual(Application.Current.MainWindow);
            if (source?.CompositionTarget != null)
            {
                // At 150% scaling, pixel 300 becomes 200 units.
                point = source.CompositionTarget.TransformFromDevice.Transform(point);
            }
        }
    }
}
