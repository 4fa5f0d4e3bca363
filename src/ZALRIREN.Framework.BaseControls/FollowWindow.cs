/*
 * Borderless, transparent, non-activating window that keeps itself centred over its owner. Setting
 * Owner puts it in the owner's OwnedWindows, so the owner's DpiAwareWindow hook calls
 * OnOwnerMoveOrResize whenever the owner moves or resizes. Its own WndProc also recentres it when
 * it is itself resized or shown. UpdateLocation reads both native window rectangles in device
 * pixels, asks the overridable CalculateRawRect where to go and applies the result with
 * MoveWindow.
 */
using System;
using System.Windows;
using ZALRIREN.Framework.BaseControls.Windows;
using NativeMethods = ZALRIREN.Framework.BaseControls.Windows.NativeMethods;

namespace ZALRIREN.Framework.BaseControls
{
    public class FollowWindow : DpiAwareWindow
    {
        public FollowWindow(Window owner)
        {
            Owner = owner;
            AllowsTransparency = true;
            WindowStyle = WindowStyle.None;
            Background = null;
            ShowInTaskbar = false;
            Focusable = false;
            IsTabStop = false;
            FocusVisualStyle = null;
            ShowActivated = false;
        }

        public void OnOwnerMoveOrResize()
        {
            UpdateLocation();
        }

        /// <summary>
        /// Calls the base hook first, so DPI tracking and relaying to this window's own
        /// FollowWindow children still run before recentring.
        /// </summary>
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            IntPtr result = base.WndProc(hwnd, msg, wParam, lParam, ref handled);
            switch (msg)
            {
                case 3:
                    System.Diagnostics.Trace.WriteLine($"Move : {GetType()}");
                    break;
                case 5:
                    System.Diagnostics.Trace.WriteLine($"Resize : {GetType()}");
                    UpdateLocation();
                    break;
                case 24:
                    System.Diagnostics.Trace.WriteLine($"Show Window : {GetType()}");
                    if (Owner == null)
                        break;
                    UpdateLocation();
                    break;
            }
            return result;
        }

        private void UpdateLocation()
        {
            if (Owner == null)
                return;
            IntPtr windowHandler = InteropHelper.GetWindowHandler(this);
            IntPtr ownerHwnd = InteropHelper.GetWindowHandler(this.Owner);

            var rawRect = CalculateRawRectCore(windowHandler, ownerHwnd);
            // Any fractions in a Rect returned by an overriding CalculateRawRect are truncated by
            // the int casts.
            NativeMethods.MoveWindow(windowHandler, (int)rawRect.Left, (int)rawRect.Top, (int)rawRect.Width, (int)rawRect.Height, true);
        }

        private Rect CalculateRawRectCore(IntPtr hwnd, IntPtr ownerHwnd)
        {
            NativeMethods.GetWindowRect(hwnd, out var thisRect);
            NativeMethods.GetWindowRect(ownerHwnd, out var ownerRect);
            return CalculateRawRect(thisRect, ownerRect);
        }

        protected virtual Rect CalculateRawRect(NativeMethods.tagRECT thisRect, NativeMethods.tagRECT ownerRect)
        {
            // Centres in device pixels using integer division: an owner with left 100 and right
            // 900 has its centre at 500, and a 200-wide window gets x = 500 - 100 = 400. The
            // window's own width and height are kept.
            int ownerCentreX = (ownerRect.right + ownerRect.left) / 2;
            int ownerCentreY = (ownerRect.bottom + ownerRect.top) / 2;
            int x = ownerCentreX - ((thisRect.right - thisRect.left) / 2);
            int y = ownerCentreY - ((thisRect.bottom - thisRect.top) / 2);
            System.Diagnostics.Trace.WriteLine($"Owner width：{ownerRect.right - ownerRect.left}, Toast width：{thisRect.right - thisRect.left}");
            return new Rect(new Point(x, y), new Size(thisRect.right - thisRect.left, thisRect.bottom - thisRect.top));
        }
    }
}
