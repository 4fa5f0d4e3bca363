/*
 * Declares the routed commands for the date pickers' popup buttons: clear, confirm, and quick
 * ranges of three days, seven days or one month, looking back or ahead.
 */
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Commands raised by the buttons of the date pickers' popups.
    /// </summary>
    public static class DatePickerCommands
    {
        /// <summary>
        /// The first argument is the caption a button can show, the second the command's name, the
        /// third its owning type. A routed command does nothing by itself until an element on its
        /// route handles it through a command binding.
        /// </summary>
        public static readonly RoutedUICommand Clear = new RoutedUICommand("清空", nameof(Clear), typeof(DatePickerCommands));
        public static readonly RoutedUICommand Ok = new RoutedUICommand("确定", nameof(Ok), typeof(DatePickerCommands));
        public static readonly RoutedUICommand Recent3Days = new RoutedUICommand("近3天", nameof(Recent3Days), typeof(DatePickerCommands));
        public static readonly RoutedUICommand Recent7Days = new RoutedUICommand("近7天", nameof(Recent7Days), typeof(DatePickerCommands));
        /// <summary>
        /// The Recent commands look back and the InComing commands look ahead, as their captions
        /// say; the date arithmetic belongs to whoever handles them.
        /// </summary>
        public static readonly RoutedUICommand Recent1Month = new RoutedUICommand("近1月", nameof(Recent1Month), typeof(DatePickerCommands));
        public static readonly RoutedUICommand InComing3Days = new RoutedUICommand("未来3天", nameof(InComing3Days), typeof(DatePickerCommands));
        public static readonly RoutedUICommand InComing7Days = new RoutedUICommand("未来7天", nameof(InComing7Days), typeof(DatePickerCommands));
        public static readonly RoutedUICommand InComing1Month = new RoutedUICommand("未来1月", nameof(InComing1Month), typeof(DatePickerCommands));
    }
}
