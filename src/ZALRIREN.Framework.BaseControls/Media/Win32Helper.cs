/*
 * Sends a key, Tab or one the caller picks, to the native window hosting a WPF element.
 */
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows;
using System.Windows.Forms;

namespace ZALRIREN.Framework.BaseControls.Media
{
    public static class Win32Helper
    {
        public static void SimulateTab( DependencyObject dependencyObject )
        {
            var hWnd = InteropHelper.GetWindowHandler( Window.GetWindow( dependencyObject ) );
            // Window.GetWindow finds the Window containing the element; its handle, a fixed
            // message number, the key and a fixed parameter go to PostMessage.
            NativeMethods.PostMessage( hWnd, 0x0100, Keys.Tab, 2 );
        }

        public static void SimulateKey( DependencyObject dependencyObject, Keys key )
        {
            var hWnd = InteropHelper.GetWindowHandler( Window.GetWindow( dependencyObject ) );
            NativeMethods.PostMessage( hWnd, 0x0100, key, 2 );
        }
    }
}
