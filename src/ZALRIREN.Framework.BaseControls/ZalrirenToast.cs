/*
 * Shows short notices stacked in a separate window that follows the active window's owner. The
 * shorter Show overloads fill in defaults and all end in the five-argument one. That one moves
 * itself onto the UI thread, finds or creates the host for the owner, adds a new toast and, unless
 * it stays open, starts a timer to close it. Hosts are cached per owner and dropped when their
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Short notice stacked over the active window. It closes itself after its duration unless it
    /// stays open; a click closes it at once. Show can be called from any thread.
    /// </summary>
    public class ZalrirenToast : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(ZalrirenToast), new PropertyMetadata(null));

        public static readonly DependencyProperty DetailProperty =
            DependencyProperty.Register(nameof(Detail), typeof(string), typeof(ZalrirenToast), new PropertyMetadata(null));

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(ZalrirenToast), new PropertyMetadata(null));

        /// <summary>
        /// One host window per owner window.
        /// </summary>
        private static readonly Dictionary<Window, ToastHost> Hosts = new Dictionary<Window, ToastHost>();

        static ZalrirenToast()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenToast), new FrameworkPropertyMetadata(typeof(ZalrirenToast)));
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Detail
        {
            get { return (string)GetValue(DetailProperty); }
            set { SetValue(DetailProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            private set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Close leaves the host alone while this is set.
        /// </summary>
        public bool IsClosing { get; set; }

        /// <summary>
        /// Wraps the attached TextOptions.TextHintingMode on this control, so it can be set like a
        /// plain property.
        /// </summary>
        public TextHintingMode TextHintingMode
        {
            get { return TextOptions.GetTextHintingMode(this); }
            set { TextOptions.SetTextHintingMode(this, value); }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // A click anywhere on the toast closes it, after the base handling has run.
            Close();
        }

        private void Close()
        {
            // A toast already closing, or no longer a direct child of a ToastHost, is ignored, so
            // a late timer tick or second click does nothing.
            if (!IsClosing && Parent is ToastHost host)
            {
                host.CloseToast(this);
            }
        }

        public static void Show(string title)
        {
            Show(null, title);
        }

        public static void Show(string detail, string title)
        {
            Show(detail, title, Images.None);
        }

        public static void Show(string detail, string title, Images image)
        {
            Show(detail, title, image, false);
        }

        public static void Show(string detail, string title, Images image, bool staysOpen)
        {
            // The default duration is 3000 ms, three seconds.
            Show(detail, title, image, staysOpen, 3000);
        }

        /// <param name="staysOpen">When set, the toast stays until it is clicked.</param>
        /// <param name="ms">How long the toast stays, in milliseconds.</param>
        public static void Show(string detail, string title, Images image, bool staysOpen, int ms)
        {
            var dispatcher = Application.Current?.Dispatcher;
            // Without a running Application there is no dispatcher, and the notice is dropped.
            if (dispatcher == null) return;
            if (!dispatcher.CheckAccess())
            {
                // From another thread the same call is queued to the UI thread and this call
                // returns at once, so the toast appears later.
                dispatcher.BeginInvoke(new Action(() => Show(detail, title, image, staysOpen, ms)));
                return;
            }

            var owner = VisualUtil.GetActiveWindow() ?? Application.Current.MainWindow;
            // A clicked toast window can be the active one; its toasts belong to its owner.
            var host = GetHost(owner is FollowWindow ? owner.Owner : owner);
            // No owner means no host, and the notice is dropped.
            if (host == null) return;
            // Images.None gives no icon; any other value X loads Resources/X.png from this
            // assembly.
            var toast = new ZalrirenToast
            {
                Title = title,
                Detail = detail,
                Icon = image == Images.None
                    ? null
                    : new BitmapImage(new Uri($"pack://application:,,,/ZALRIREN.Framework.BaseControls;component/Resources/{image}.png", UriKind.RelativeOrAbsolute))
            };
            host.AddToast(toast);
            // A staying toast gets no timer and closes only when clicked.
            if (staysOpen) return;

            // With the default 3000 ms the timer ticks once after three seconds and stops itself
            // in the handler, so it never ticks again.
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(ms) };
            timer.Tick += (sender, args) =>
            {
                timer.Stop();
                toast.Close();
            };
            timer.Start();
        }

        /// <summary>
        /// The host window follows its owner and closes with it.
        /// </summary>
        private static ToastHost GetHost(Window owner)
        {
            if (owner == null) return null;
            // Toasts for the same owner reuse one host and stack in one window.
            if (Hosts.TryGetValue(owner, out var host)) return host;

            var closingHost = new ClosingToastHost();
            host = new ToastHost(closingHost);
            var grid = new Grid();
            grid.Children.Add(host);
            // Both share one grid cell; the closing host is added later and so is drawn above the
            // host.
            grid.Children.Add(closingHost);
            // SizeToContent lets the window resize as toasts are added and removed.
            var window = new FollowWindow(owner)
            {
                Content = grid,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            Hosts[owner] = host;
            // Removing the entry on close means the next Show for this owner builds a fresh host.
            window.Closed += (sender, args) => Hosts.Remove(owner);
            window.Show();
            return host;
        }
    }
}
