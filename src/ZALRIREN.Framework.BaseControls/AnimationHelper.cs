/*
 * Builds WPF animations that run from the animated property's present value to a target over the
 * given time, 200 milliseconds unless stated, with a circular ease-out curve. One overload
 * animates a Thickness and the other a double; neither sets a From value.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace ZALRIREN.Framework.BaseControls
{
    internal static class AnimationHelper
    {
        /// <summary>
        /// With no arguments the target is the default Thickness, which is zero on all four sides.
        /// </summary>
        public static ThicknessAnimation CreateAnimation(Thickness thickness = default, double milliseconds = 200)
        {
            var animation = new ThicknessAnimation(
                thickness,
                new Duration(TimeSpan.FromMilliseconds(milliseconds)))
            {
                EasingFunction = new CircleEase { EasingMode = EasingMode.EaseOut }
            };
            return animation;
        }

        public static DoubleAnimation CreateAnimation(double toValue, double milliseconds = 200)
        {
            var animation = new DoubleAnimation(
                toValue,
                new Duration(TimeSpan.FromMilliseconds(milliseconds)))
            {
                EasingFunction = new CircleEase { EasingMode = EasingMode.EaseOut }
            };
            return animation;
        }
    }
}
