using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Single-line text box with a watermark and an optional clear button.
    /// </summary>
    public class ZalrirenTextBox : ZalrirenBaseTextBox
    {
        /// <summary>
        /// Attached, so that the date pickers share it; the template shows the clear button when
        /// it is set and there is text.
        /// </summary>
        public static readonly DependencyProperty IsClearButtonEnabledProperty =
            DependencyProperty.RegisterAttached("IsClearButtonEnabled", typeof(bool), typeof(ZalrirenTextBox), new PropertyMetadata(true));

        /// <summary>
        /// The same property object as Validation.ErrorTemplateProperty, not a new registration.
        /// Setting it through this class sets the validation error template.
        /// </summary>
        public static readonly DependencyProperty ErrorTemplateProperty = Validation.ErrorTemplateProperty;

        static ZalrirenTextBox()
        {
            // Makes the template lookup use this type, so the control does not take the base text
            // box's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenTextBox), new FrameworkPropertyMetadata(typeof(ZalrirenTextBox)));
        }

        public ZalrirenTextBox()
        {
            // The template's clear button raises ZalrirenCommands.Clear, and this binding empties
            // the text in response.
            CommandBindings.Add(new CommandBinding(ZalrirenCommands.Clear, (sender, args) => Clear()));
        }

        public bool IsClearButtonEnabled
        {
            get { return (bool)GetValue(IsClearButtonEnabledProperty); }
            set { SetValue(IsClearButtonEnabledProperty, value); }
        }
    }
}
