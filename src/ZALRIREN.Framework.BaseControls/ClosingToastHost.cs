using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Layer over the <see cref="ToastHost"/> where a closed toast fades out and slides away at the
    /// place it had, then is removed.
    /// </summary>
    public class ClosingToastHost : Canvas
    {
        public void AddClosingToast(ZalrirenToast toast)
        {
            Children.Add(toast);
            // The slide starts from the Left the toast already has and moves it 50 to the right.
            var left = GetLeft(toast);
            var fade = new DoubleAnimation(0.0, ToastHost.AnimationDuration) { EasingFunction = ToastHost.EaseFunction };
            var slide = new DoubleAnimation(left + 50.0, ToastHost.AnimationDuration) { EasingFunction = ToastHost.EaseFunction };
            // Removal hangs on the fade alone. Both animations share one duration and easing, so
            // they end together.
            fade.Completed += (sender, args) => Children.Remove(toast);
            toast.BeginAnimation(LeftProperty, slide);
            toast.BeginAnimation(OpacityProperty, fade);
        }
    }
}
