using System.Runtime.InteropServices;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// A screen point in pixels, as user32's GetCursorPos gives it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        /// <summary>
        /// Sequential layout keeps X before Y, the order the native structure uses.
        /// </summary>
        public int X;
        public int Y;
    }
}
