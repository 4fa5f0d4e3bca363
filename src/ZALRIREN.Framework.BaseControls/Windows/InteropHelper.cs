/*
 * Gets the Win32 handle of a WPF Window in two ways, each giving IntPtr.Zero while the window has
 * no handle.
 */
using System;
using System.Security;
using System.Windows;
using System.Windows.Interop;

namespace ZALRIREN.Framework.BaseControls.Windows
{
    static class InteropHelper
    {
        /// <summary>
        /// 获得窗口句柄，如果未加载或不可见则返回空
        /// </summary>
        public static IntPtr GetWindowHandler(Window window)
        {
            return new WindowInteropHelper(window).Handle;
        }

        /// <summary>
        /// 获得窗口句柄，如果未加载或不可见则为空
        /// </summary>
        [Obsolete("Use GetWindowHandler instead.")]
        public static IntPtr GetWindowHandler2(Window window) {
            // The presentation source is null before the window is shown, and is treated as an
            // HwndSource otherwise.
            var source = (HwndSource)PresentationSource.FromVisual(window);
            return null == source ? IntPtr.Zero : source.Handle;
        }
    }
}
