/*
 * Draws a Title control's caption by hand. It measures and renders the owner's title as formatted
 * text, with a '*' in the required-flag brush before it when the inherited IsRequired flag is set.
 * Measuring and rendering build the text from the same inherited font properties, so the flag
 * width that places the title matches in both.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Caption of a Title* control: its title, with the required flag "*" before it when
    /// RequiredFlag.IsRequired is set. It inherits font and foreground from the control.
    /// </summary>
    internal class RequiredLabel : FrameworkElement
    {
        private readonly ITitleElement _owner;

        static RequiredLabel()
        {
            // The flag only changes what is drawn, not where the caption is placed.
            RequiredFlag.IsRequiredProperty.OverrideMetadata(typeof(RequiredLabel),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
        }

        public RequiredLabel(ITitleElement owner)
        {
            _owner = owner;
        }

        private FormattedText CreateText(string text, Brush brush)
        {
            var typeface = new Typeface(TextElement.GetFontFamily(this), TextElement.GetFontStyle(this),
                TextElement.GetFontWeight(this), TextElement.GetFontStretch(this));
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                typeface, TextElement.GetFontSize(this), brush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }

        /// <summary>
        /// The width of '*' plus RequiredFlagSpace, or 0 without the flag; the title starts at this
        /// x, leaving the flag and its space to its left.
        /// </summary>
        private double FlagWidth => RequiredFlag.GetIsRequired(this)
            ? CreateText("*", null).Width + RequiredFlag.GetRequiredFlagSpace(this)
            : 0;

        protected override Size MeasureOverride(Size availableSize)
        {
            // A null brush is enough here, as only the text's size is needed.
            var title = CreateText(_owner.TitleString, null);
            return new Size(FlagWidth + title.Width, title.Height);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The owner's TitleForeground wins when it is set; otherwise the inherited foreground
            // is used.
            var title = CreateText(_owner.TitleString, _owner.TitleForeground ?? TextElement.GetForeground(this));
            // Centres the text vertically in the height the layout gave, which can be taller than
            // the measured one.
            var top = (RenderSize.Height - title.Height) / 2;
            if (RequiredFlag.GetIsRequired(this))
            {
                drawingContext.DrawText(CreateText("*", RequiredFlag.GetRequiredFlagBrush(this)), new Point(0, top));
            }
            drawingContext.DrawText(title, new Point(FlagWidth, top));
        }
    }
}
