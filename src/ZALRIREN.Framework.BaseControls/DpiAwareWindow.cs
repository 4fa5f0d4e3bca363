/*
 * Window base class that tracks the display scale of its native window and relays its move, resize
 * and close messages to owned FollowWindow instances. OnSourceInitialized seeds ScaleX and ScaleY
 * from the composition target and hooks WndProc into the HwndSource. After that, WndProc refreshes
 * the DPI properties on DPI-change messages and walks OwnedWindows for the others.
 */
using ZALRIREN.Framework.BaseControls.Windows;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    public class DpiAwareWindow : Window
    {
        public NativeMethods.tagRECT CurRect { get; private set; }
        public double ScaleX { get; private set; }
        public double ScaleY { get; private set; }
        /// <summary>
        /// Set only by OnDpiChanged, so DpiX and DpiY read 0 until the first DPI change, even
        /// though ScaleX and ScaleY already hold values from OnSourceInitialized.
        /// </summary>
        public double DpiX { get; private set; }
        public double DpiY { get; private set; }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            PresentationSource presentationSource = PresentationSource.FromVisual((Visual)this);
            if (presentationSource?.CompositionTarget != null)
            {
                ScaleX = presentationSource.CompositionTarget.TransformToDevice.M11;
                ScaleY = presentationSource.CompositionTarget.TransformToDevice.M22;
            }
            HwndSource hwndSource = presentationSource as HwndSource;
            if (hwndSource != null)
            {
                hwndSource.AddHook(WndProc);
            }
        }

        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 736:
                    System.Diagnostics.Trace.WriteLine($"Dpi Changed : {GetType()}");
                    NativeMethods.tagRECT newRect = Marshal.PtrToStructure<NativeMethods.tagRECT>(lParam);
                    // The low word carries the horizontal DPI and the high word the vertical one;
                    // for example, wParam 0x00900090 gives 144 and 144, which OnDpiChanged turns
                    // into a scale of 1.5.
                    int loX = 0xFFFF & wParam.ToInt32();
                    int hiY = 0xFFFF & (wParam.ToInt32() >> 16);
                    OnDpiChanged(newRect, loX, hiY);
                    break;
                case 3:
                    UpdateOwnedFollowWindows();
                    break;
                case 5:
                    UpdateOwnedFollowWindows();
                    break;
                case 16:
                    CloseOwnedFollowWindows();
                    break;
            }
            // handled is never set, so WPF still passes every message on to default processing.
            return IntPtr.Zero;
        }

        private void UpdateOwnedFollowWindows()
        {
            foreach (FollowWindow followWindow in OwnedWindows.OfType<FollowWindow>())
            {
                followWindow.OnOwnerMoveOrResize();
            }
        }

        private void CloseOwnedFollowWindows()
        {
            foreach (FollowWindow followWindow in OwnedWindows.OfType<FollowWindow>())
            {
                followWindow.Close();
            }
        }

        private void OnDpiChanged(NativeMethods.tagRECT newRect, int loX, int hiY)
        {
            CurRect = newRect;
            DpiX = loX;
            DpiY = hiY;
            ScaleX = loX / 96D;
            ScaleY = hiY / 96D;
        }
    }
}
