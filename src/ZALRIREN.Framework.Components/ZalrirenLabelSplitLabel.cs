/*
 * A templated control that holds display values only: a code text, two content strings, a unit
 * object, wrapping and trimming settings, and two brushes. All of them are dependency properties
 * with plain wrappers and no change callbacks. Static field initializers register the properties,
 * two of them reading default brushes from application resources, and the static constructor then
 * redirects the default style key so the style for this class builds the visual tree and decides
 * how the values are shown.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.BaseControls.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class ZalrirenLabelSplitLabel : Control
    {
        public static readonly DependencyProperty CodeTextProperty = DependencyProperty.Register(nameof(CodeText),
         typeof(string), typeof(ZalrirenLabelSplitLabel), new PropertyMetadata(null));

        /// <summary>
        /// The default brush is fetched once, when the type is first used, so Application.Current
        /// must exist and hold the CtrlFore key at that moment; FindResource throws if the key is
        /// missing. Every instance shares that single brush as its default.
        /// </summary>
        public static readonly DependencyProperty ContentForeGroundProperty = DependencyProperty.Register(nameof(ContentForeGround),
           typeof(SolidColorBrush), typeof(ZalrirenLabelSplitLabel), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.CtrlFore)));

        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register(nameof(TextTrimming),
             typeof(TextTrimming), typeof(ZalrirenLabelSplitLabel), new FrameworkPropertyMetadata(TextTrimming.None));
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register(nameof(TextWrapping),
            typeof(TextWrapping), typeof(ZalrirenLabelSplitLabel), new FrameworkPropertyMetadata(TextWrapping.NoWrap));

        /// <summary>
        /// Null by default, so no unit object is attached until one is assigned or bound.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(nameof(Unit),
          typeof(ZalrirenNumberInputUnit), typeof(ZalrirenLabelSplitLabel), new PropertyMetadata(null));

        /// <summary>
        /// Declared as Brush, so any brush kind may be assigned, although the default is read as a
        /// SolidColorBrush from the TextBoxFore resource. It follows the same first-use lookup rule
        /// as the content foreground.
        /// </summary>
        public static readonly DependencyProperty UnitTextForegroundProperty = DependencyProperty.Register(nameof(UnitTextForeground),
          typeof(Brush), typeof(ZalrirenLabelSplitLabel), new PropertyMetadata((SolidColorBrush)Application.Current.FindResource(ZalrirenColors.TextBoxFore)));

        /// <summary>
        /// Content1 and Content2 are independent strings with null defaults; nothing here joins,
        /// splits or checks them against each other.
        /// </summary>
        public static readonly DependencyProperty Content1Property = DependencyProperty.Register(nameof(Content1),
          typeof(string), typeof(ZalrirenLabelSplitLabel), new PropertyMetadata(null));

        public static readonly DependencyProperty Content2Property = DependencyProperty.Register(nameof(Content2),
          typeof(string), typeof(ZalrirenLabelSplitLabel), new PropertyMetadata(null));


        public string Content1
        {
            set
            {
                SetValue(Content1Property, value);
            }
            get
            {
                return (string)GetValue(Content1Property);
            }
        }

        public string Content2
        {
            set
            {
                SetValue(Content2Property, value);
            }
            get
            {
                return (string)GetValue(Content2Property);
            }
        }

        public ZalrirenNumberInputUnit Unit
        {
            set
            {
                SetValue(UnitProperty, value);
            }
            get
            {
                return (ZalrirenNumberInputUnit)GetValue(UnitProperty);
            }
        }

        public Brush UnitTextForeground
        {
            set
            {
                SetValue(UnitTextForegroundProperty, value);
            }
            get
            {
                return (Brush)GetValue(UnitTextForegroundProperty);
            }
        }
        /// <summary>
        /// The static field initializers run before this body, so every property, including the
        /// resource-backed defaults, is already registered when the style key is overridden.
        /// </summary>
        static ZalrirenLabelSplitLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelSplitLabel),
                new FrameworkPropertyMetadata(typeof(ZalrirenLabelSplitLabel)));
        }

        /// <summary>
        /// 获取或设置TextWrapping
        /// </summary>
        public TextWrapping TextWrapping
        {
            set
            {
                SetValue(TextWrappingProperty, value);
            }
            get
            {
                return (TextWrapping)GetValue(TextWrappingProperty);
            }
        }

        /// <summary>
        /// 获取或设置CodeText
        /// </summary>
        public string CodeText
        {
            set
            {
                SetValue(CodeTextProperty, value);
            }
            get
            {
                return (string)GetValue(CodeTextProperty);
            }
        }

        /// <summary>
        /// 获取或设置TextTrimming
        /// </summary>
        public TextTrimming TextTrimming
        {
            set
            {
                SetValue(TextTrimmingProperty, value);
            }
            get
            {
                return (TextTrimming)GetValue(TextTrimmingProperty);
            }
        }

        /// <summary>
        /// 获取或设置ContentForeGround
        /// </summary>
        public SolidColorBrush ContentForeGround
        {
            // The property type is SolidColorBrush, so a gradient or image brush passed through
            // SetValue or a binding is rejected by the property system rather than stored.
            set
            {
                SetValue(ContentForeGroundProperty, value);
            }
            get
            {
                return (SolidColorBrush)GetValue(ContentForeGroundProperty);
            }
        }
    }
}
