using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// The multi-file uploader's busy overlay while the files go up.
    /// </summary>
    public static class MultiFileUploaderLoading
    {
        /// <summary>
        /// Runs the action off the UI thread under a loading indicator over the active window and
        /// returns when it has ended; an exception of the action is thrown here.
        /// </summary>
        public static void ShowLoading(Action action)
        {
            var owner = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.Current.MainWindow;
            var overlay = new FollowWindow(owner)
            {
                Width = 120,
                Height = 120,
                Content = new ZalrirenLoading { IsOpen = true }
            };
            var work = Task.Run(action);
            // Close is queued on the UI dispatcher, which is busy in this method, so it runs only
            // once ShowDialog pumps messages, even when the action ends first.
            work.ContinueWith(_ => overlay.Dispatcher.BeginInvoke(new Action(overlay.Close)));
            overlay.ShowDialog();
            // GetResult rethrows the action's own exception rather than an AggregateException.
            work.GetAwaiter().GetResult();
        }
    }
}
