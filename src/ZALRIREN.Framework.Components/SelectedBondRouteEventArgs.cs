/*
 * Declares the handler signature that takes a sender and SelectedBondRoutedEventArgs.
 */
namespace ZALRIREN.Framework.Components
{
    public delegate void SelectedBondRouteEventHandler(object sender, SelectedBondRoutedEventArgs e);
}
