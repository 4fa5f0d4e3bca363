/*
 * Declares five routed UI commands that the control templates raise. Each one uses its field name
 * as both text and name, and this class as its owner type.
 */
using System.Windows.Input;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Commands raised by the templates of the searchers, text boxes and dialogs.
    /// </summary>
    public static class ZalrirenCommands
    {
        public static readonly RoutedUICommand Clear = new RoutedUICommand("Clear", nameof(Clear), typeof(ZalrirenCommands));
        public static readonly RoutedUICommand Ok = new RoutedUICommand("Ok", nameof(Ok), typeof(ZalrirenCommands));
        public static readonly RoutedUICommand Cancel = new RoutedUICommand("Cancel", nameof(Cancel), typeof(ZalrirenCommands));
        public static readonly RoutedUICommand Yes = new RoutedUICommand("Yes", nameof(Yes), typeof(ZalrirenCommands));
        public static readonly RoutedUICommand No = new RoutedUICommand("No", nameof(No), typeof(ZalrirenCommands));
    }
}
