using System.Windows;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Carries the newly selected bond of a form to the handlers of its SelectedBondChanged event.
    /// </summary>
    public class SelectedBondRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// RoutedEvent is left unset here and must be assigned before these args are raised.
        /// </summary>
        public SelectedBondRoutedEventArgs(object selectedBond)
        {
            SelectedBond = selectedBond;
        }

        public object SelectedBond { get; private set; }
    }
}
