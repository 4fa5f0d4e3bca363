/*
 * Static entry points that fill in defaults for owner, caption, buttons, image, default result and
 * options, then hand everything to SafeShow. SafeShow runs ShowCore on the application's UI
 * thread. ShowCore creates a ZalrirenMessageBox through the private constructor, shows it modally
 * and returns the chosen result or the caller's default. The exception overloads turn an exception
 * and its inner exceptions into formatted text and show it with the Error image. Setting Image
 * swaps the window Icon for a PNG resource of the same name.
 */
using ZALRIREN.Framework.BaseControls.Media;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Modal message box built on ZalrirenDialog; every Show overload funnels through SafeShow, so
    /// it can be called from any thread.
    /// </summary>
    public class ZalrirenMessageBox : ZalrirenDialog
    {
        /// <summary>
        /// Changes go through ImageChangedCallback to OnImageChanged, so the Icon follows every
        /// assignment, including the one in ShowCore's object initializer.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(nameof(Image), typeof(Images), typeof(ZalrirenMessageBox), new PropertyMetadata(Images.None, ImageChangedCallback));

        public Images Image
        {
            get
            {
                return (Images) GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        private static void ImageChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZalrirenMessageBox)d).OnImageChanged();
        }

        private void OnImageChanged()
        {
            // Images.None leaves the current Icon in place rather than clearing it. Any other
            // value uses its enum name as the file name; for example, Images.Error loads
            // Resources/Error.png from this assembly.
            if (Image != Images.None)
                Icon = new BitmapImage(new Uri($"pack://application:,,,/ZALRIREN.Framework.BaseControls;component/Resources/{Image}.png", UriKind.RelativeOrAbsolute));
        }

        static ZalrirenMessageBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenMessageBox), new FrameworkPropertyMetadata(typeof(ZalrirenMessageBox)));

        }

        /// <summary>
        /// Private, so instances only come from ShowCore; CanMinimize allows the box to be
        /// minimized but not resized.
        /// </summary>
        ZalrirenMessageBox()
        {
            ResizeMode = ResizeMode.CanMinimize;
        }

        public static Results Show(string messageBoxText, string caption, Buttons button, Images icon, Results defaultResult, Options options)
        {
            return SafeShow(null, messageBoxText, caption, button, icon, defaultResult, options);
        }

        public static Results Show(string messageBoxText, string caption, Buttons button, Images icon, Results defaultResult)
        {
            return SafeShow(null, messageBoxText, caption, button, icon, defaultResult, Options.None);
        }

        public static Results Show(string messageBoxText, string caption, Buttons button, Images icon)
        {
            return SafeShow(null, messageBoxText, caption, button, icon, Results.None, Options.None);
        }

        public static Results Show(string messageBoxText, string caption, Buttons button)
        {
            return SafeShow(null, messageBoxText, caption, button, Images.None, Results.None, Options.None);
        }

        public static Results Show(string messageBoxText, string caption)
        {
            return SafeShow(null, messageBoxText, caption, Buttons.OK, Images.None, Results.None, Options.None);
        }

        public static Results Show(string messageBoxText)
        {
            // Overloads without a caption pass an empty string, while the exception overload
            // without one uses a fixed English caption.
            return SafeShow(null, messageBoxText, string.Empty, Buttons.OK, Images.None, Results.None, Options.None);
        }

        public static Results Show(Window owner, string messageBoxText, string caption, Buttons button, Images icon, Results defaultResult, Options options)
        {
            return SafeShow(owner, messageBoxText, caption, button, icon, defaultResult, options);
        }

        public static Results Show(Window owner, string messageBoxText, string caption, Buttons button, Images icon, Results defaultResult)
        {
            return SafeShow(owner, messageBoxText, caption, button, icon, defaultResult, Options.None);
        }

        public static Results Show(Window owner, string messageBoxText, string caption, Buttons button, Images icon)
        {
            return SafeShow(owner, messageBoxText, caption, button, icon, Results.None, Options.None);
        }

        public static Results Show(Window owner, string messageBoxText, string caption, Buttons button)
        {
            return SafeShow(owner, messageBoxText, caption, button, Images.None, Results.None, Options.None);
        }

        public static Results Show(Window owner, string messageBoxText, string caption)
        {
            return SafeShow(owner, messageBoxText, caption, Buttons.OK, Images.None, Results.None, Options.None);
        }

        public static Results Show(Window owner, string messageBoxText)
        {
            return SafeShow(owner, messageBoxText, string.Empty, Buttons.OK, Images.None, Results.None, Options.None);
        }

        public static Results Show(Exception exception, string caption, string message)
        {
            // A non-empty message is placed on its own line ahead of the exception text; a null or
            // empty message adds nothing.
            string innerExceptionMessage = string.IsNullOrEmpty(message) ? string.Empty : message + Environment.NewLine;
            return SafeShow(null, innerExceptionMessage + BuildExceptionDescription(exception), caption, Buttons.OK, Images.Error, Results.None, Options.None);
        }

        public static Results Show(Exception exception, string caption)
        {
            return SafeShow(null, BuildExceptionDescription(exception), caption, Buttons.OK, Images.Error, Results.None, Options.None);
        }

        public static Results Show(Exception exception)
        {
            return SafeShow(null, BuildExceptionDescription(exception), "EXCEPTION NOTIFICATION", Buttons.OK, Images.Error, Results.None, Options.None);
        }

        private static string BuildExceptionDescription(Exception e)
        {
            // Recurses from outer to inner: an exception A wrapping B yields A's block, a newline,
            // then B's block, and each block ends in its own newline.
            string innerExceptionMessage = string.Empty;
            if (e.InnerException != null)
            {
                innerExceptionMessage = BuildExceptionDescription(e.InnerException);
            }
            return BuildExceptionDescriptionCore(e) + Environment.NewLine + innerExceptionMessage;
        }

        private static string BuildExceptionDescriptionCore(Exception e)
        {
            string header = $"{e.GetType().Name}".B().Red().Size(16);
            // Square brackets in the message become parentheses before formatting; for example,
            // 'Index [3]' becomes 'Index (3)'.
            string message = $"{e.Message.Replace("[", "(").Replace("]", ")")}".B();
            string stackTrace = e.StackTrace.DeepSkyBlue(new Regex(@"[0-9a-zA-Z_\=\-\.]*\.cs"), 0, $"{Environment.NewLine}\t文件 ").Orange("位置 ", $"{Environment.NewLine}\t").Green("行号 ", $"{Environment.NewLine}\t")
                                                               .DarkGray(new Regex(@"在.*\n"))
                                                               .DarkGray(new Regex(@"---.*---"));
            return header + Environment.NewLine + message + Environment.NewLine;
        }

        private static Results SafeShow(Window owner, string messageBoxText, string caption, Buttons button, Images icon, Results defaultResult, Options options)
        {
            // Without a dispatcher nothing is shown and Results.None is returned, whatever
            // defaultResult was passed.
            if (Application.Current.Dispatcher is null) return Results.None;

            if (Application.Current.CheckAccess())
                return ShowCore(owner, messageBoxText, caption, button, icon, defaultResult, options);

            // When called from another thread, Invoke blocks the caller until the modal box
            // closes, so the result is still returned synchronously.
            return Application.Current.Dispatcher.Invoke(() => ShowCore(owner, messageBoxText, caption, button, icon, defaultResult, options));
        }

        private static Results ShowCore(Window owner, string messageBoxText, string caption, Buttons button, Images icon, Results defaultResult, Options options)
        {
            if (owner == null)
            {
                // When no owner is given, the active window is used. If that is also null, the box
                // centres on the screen instead of on the owner.
                owner = VisualUtil.GetActiveWindow(); // 当前活动窗口
            }

            ZalrirenMessageBox messageBox = new ZalrirenMessageBox
            {
                Owner = owner,
                Content = messageBoxText,
                Title = caption,
                Buttons = button,
                Image = icon,
                ShowMask = true,
                WindowStartupLocation = owner is null
                                        ? WindowStartupLocation.CenterScreen
                                        : WindowStartupLocation.CenterOwner
            };
            // Blocks until the box closes; because ShowMask is set, an owner implementing IMask
            // shows its mask for that whole time.
            messageBox.ShowDialog();
            // A box closed with the close command or Escape leaves Result at None, so the call
            // returns defaultResult; for the overloads that take no default, that is Results.None.
            return messageBox.Result != Results.None ? messageBox.Result : defaultResult;
        }
    }
}
