/*
 * Templated dialog window whose Result is set by command bindings (close, Cancel, OK, Yes, No),
 * each of which also closes the window. While loaded it holds a MouseHook. When the dialog is
 * modal and active and a mouse-down lands outside it but inside a non-minimized window of its
 * owner chain, BlinkStoryboard plays on the first ZalrirenAnimatableBorder found in it. If
 * ShowMask is set and the owner implements IMask, the owner's mask is shown after loading and
 * hidden once the dialog has closed.
 */
using ZALRIREN.Framework.BaseControls.Media;
using ZALRIREN.Framework.BaseControls.Windows;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Application = System.Windows.Application;
using Point = System.Windows.Point;
using Screen = System.Windows.Forms.Screen;

namespace ZALRIREN.Framework.BaseControls
{
    public class ZalrirenDialog : DpiAwareWindow
    {
        private MouseHook _hook;

        /// <summary>
        /// Dependency property defaults are 40 for TitleAreaHeight, Results.None for Result and
        /// Buttons.OK for Buttons.
        /// </summary>
        public static readonly DependencyProperty TitleAreaHeightProperty = DependencyProperty.Register(nameof(TitleAreaHeight), typeof(double), typeof(ZalrirenDialog), new PropertyMetadata(40d));

        public static readonly DependencyProperty ResultProperty = DependencyProperty.Register(
            nameof(Result), typeof(Results), typeof(ZalrirenDialog), new PropertyMetadata(Results.None));

        public static readonly DependencyProperty ButtonsProperty = DependencyProperty.Register(
            nameof(Buttons), typeof(Buttons), typeof(ZalrirenDialog), new PropertyMetadata(Buttons.OK));

        public static readonly DependencyProperty BlinkStoryboardProperty = DependencyProperty.Register(nameof(BlinkStoryboard), typeof(Storyboard), typeof(ZalrirenDialog), new PropertyMetadata(default(Storyboard)));

        public double TitleAreaHeight
        {
            get
            {
                return (double)GetValue(TitleAreaHeightProperty);
            }
            set
            {
                SetValue(TitleAreaHeightProperty, value);
            }
        }

        public Storyboard BlinkStoryboard
        {
            get
            {
                return (Storyboard)GetValue(BlinkStoryboardProperty);
            }
            set
            {
                SetValue(BlinkStoryboardProperty, value);
            }
        }

        /// <summary>
        /// A plain property that is read on Loaded and on Closed, so it must be set before the
        /// window loads for the mask to be both shown and hidden.
        /// </summary>
        public bool ShowMask
        {
            get; set;
        }

        public Results Result
        {
            get
            {
                return (Results)GetValue(ResultProperty);
            }
            set
            {
                SetValue(ResultProperty, value);
            }
        }

        public Buttons Buttons
        {
            get
            {
                return (Buttons) GetValue(ButtonsProperty);
            }
            set
            {
                SetValue(ButtonsProperty, value);
            }
        }

        static ZalrirenDialog()
        {
            // Points the default style key at this type, so the theme's style for ZalrirenDialog
            // supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenDialog), new FrameworkPropertyMetadata(typeof(ZalrirenDialog)));
        }

        public ZalrirenDialog()
        {
            Closed += ZalrirenDialog_Closed;
            CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, (sender, args) =>
            {
                Result = Results.None;
                this.Close();
            }));
            CommandBindings.Add(new CommandBinding(ZalrirenCommands.Cancel, (sender, args) =>
            {
                Result = Results.Cancel;
                this.Close();
            }));
            CommandBindings.Add(new CommandBinding(ZalrirenCommands.Ok, (sender, args) =>
            {
                Result = Results.OK;
                this.Close();
            }));
            CommandBindings.Add(new CommandBinding(ZalrirenCommands.Yes, (sender, args) =>
            {
                Result = Results.Yes;
                this.Close();
            }));
            CommandBindings.Add(new CommandBinding(ZalrirenCommands.No, (sender, args) =>
            {
                Result = Results.No;
                this.Close();
            }));
            this.Loaded += (sender, args) =>
            {
                // Disposes any hook left from an earlier Loaded, so a reload does not leave two
                // hooks running.
                TryDestroyHook();
                _hook = new MouseHook(OnHookedMouseAction);
                if (this.ShowMask)
                {
                    if (this.Owner is IMask maskImpl)
                    {
                        // Queued on the dispatcher, so the mask appears after the Loaded handler
                        // has returned.
                        Dispatcher.BeginInvoke(new Action(() => maskImpl.ShowMask()));
                    }
                }
            };

            this.Unloaded += (sender, args) =>
            {
                TryDestroyHook();
            };

            // The hook is disposed on Closing as well as on Unloaded. The repeated call does no
            // harm because TryDestroyHook nulls the field after disposing.
            this.Closing += (sender, args) =>
            {
                TryDestroyHook();
            };

        }

        private void TryDestroyHook()
        {
            if (_hook != null)
            {
                _hook.Dispose();
                _hook = null;
            }
        }

        private void ZalrirenDialog_Closed(object sender, EventArgs e)
        {
            if (this.ShowMask)
            {
                if (this.Owner is IMask maskImpl)
                    maskImpl.HideMask();
            }
            // Subclass hook, called after the owner's mask has been hidden.
            DialogClosed(sender, e);
        }

        protected virtual void DialogClosed(object sender, EventArgs e) { }

        private void OnHookedMouseAction(object sender, MouseHookedArgs e)
        {
            if (!IsModal(this)) return;

            if (!(this.Owner is DpiAwareWindow)) return;
            if (e.Action != MouseActionTypes.Down) return;
            if (!IsActive) return;

            Point rawPoint = e.Position;
            // The hook's position is treated as device pixels and divided by the scale so it can
            // be compared with RestoreBounds in WPF units; for example, (300, 150) at scale 1.5
            // becomes (200, 100).
            Point point = new Point(rawPoint.X / this.ScaleX, rawPoint.Y / this.ScaleY);
            bool contains1 = this.RestoreBounds.Contains(point);
            bool contains2 = CheckIfAncestorsContainRawPoint(this.Owner as DpiAwareWindow, rawPoint);
            // Only a click outside the dialog yet inside one of its owner windows reaches the
            // blink. Clicks on the dialog itself or elsewhere on screen are ignored.
            if (contains1 || !contains2) return;
            var animatableBorder = this.FindVisualChildOnFlatSearching<ZalrirenAnimatableBorder>(null);
            if (animatableBorder is null) return;
            if (this.BlinkStoryboard is null) return;
            this.BlinkStoryboard.Begin(animatableBorder);
        }

        private static bool IsModal(Window window)
        {
            // Reads Window's private _showingAsDialog flag by reflection. If the field cannot be
            // found, the dialog counts as non-modal and no blink happens.
            FieldInfo field =
            typeof(Window).GetField("_showingAsDialog",
            BindingFlags.NonPublic | BindingFlags.Instance);

            return (field != null) ? (bool)field.GetValue(window) : false;
        }

        private static bool CheckIfAncestorsContainRawPoint(Window window, Point rawPoint)
        {
            // Walks up the Owner chain, skipping minimized windows, and returns true for the first
            // native rectangle that contains the point.
            while (window != null)
            {
                if (window.WindowState != WindowState.Minimized)
                {
                    if (GetWindowRawRect(window).Contains(rawPoint))
                        return true;
                }
                window = window.Owner;
            }
            return false;
        }

        private static Rect GetCurrentScreenWorkArea(DpiAwareWindow window)
        {
            // Takes the centre of RestoreBounds, scales it to device pixels to pick the screen,
            // then divides the work area back into WPF units. With RestoreBounds spanning 100 to
            // 500 and a scale of 1.5, the lookup point's x is 450.
            double x = window.RestoreBounds.Left + ((window.RestoreBounds.Right - window.RestoreBounds.Left) / 2);
            double y = window.RestoreBounds.Top + ((window.RestoreBounds.Bottom - window.RestoreBounds.Top) / 2);

            Screen screen = Screen.FromPoint(new System.Drawing.Point((int)(x * window.ScaleX), (int)(y * window.ScaleY)));
            return new Rect(new Point(screen.WorkingArea.Left / window.ScaleX, screen.WorkingArea.Top / window.ScaleY), new Point(screen.WorkingArea.Right / window.ScaleX, screen.WorkingArea.Bottom / window.ScaleY));
        }

        private static Rect GetWindowRawRect(Window window)
        {
            HwndSource hwndSource = PresentationSource.FromVisual(window) as HwndSource;
            // Throws when the window has no HwndSource, for instance before it has been shown.
            if (hwndSource == null)
                throw new Exception($"Can not get the {nameof(HwndSource)} of {window}");
            NativeMethods.GetWindowRect(hwndSource.Handle, out var rect);
            return new Rect(new Point(rect.left, rect.top), new Point(rect.right, rect.bottom));
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape goes through the same close command as the title bar, so Result becomes
                // None; the base handler still runs afterwards.
                SystemCommands.CloseWindowCommand.Execute(null, this);
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// A left press on any part of the window that reaches this handler starts a drag move.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) => DragMove();
    }
}
