/*
 * Holds shared resource keys for opacity and shadow resources, plus one shared easing function for
 * animations.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace ZALRIREN.Framework.BaseControls.Windows
{
    public static class ZalrirenParameters
    {
        public static readonly ComponentResourceKey OpacityCtrlDisabled = new ComponentResourceKey(typeof(ZalrirenParameters), "ZalrirenOpacityCtrlDisabled");
        public static readonly ComponentResourceKey OpacityCtrlReadonly = new ComponentResourceKey(typeof(ZalrirenParameters), "ZalrirenOpacityCtrlReadonly");
        public static readonly ComponentResourceKey BoxShadow = new ComponentResourceKey(typeof(ZalrirenParameters), "ZalrirenBoxShadow");
        /// <summary>
        /// This resource id ends with a space, as does DialogShadow's, and a resource is found only
        /// under exactly the same id.
        /// </summary>
        public static readonly ComponentResourceKey PopupShadow = new ComponentResourceKey(typeof(ZalrirenParameters), "ZalrirenPopupShadow ");
        public static readonly ComponentResourceKey DialogShadow = new ComponentResourceKey(typeof(ZalrirenParameters), "ZalrirenDialogShadow ");

        /// <summary>
        /// The same ExponentialEase instance is returned on every get, easing out with exponent
        /// 0.9.
        /// </summary>
        public static IEasingFunction EasingFunction { get; } = new ExponentialEase()
        {
            EasingMode = EasingMode.EaseOut,
            Exponent = 0.9
        };
    }
}
