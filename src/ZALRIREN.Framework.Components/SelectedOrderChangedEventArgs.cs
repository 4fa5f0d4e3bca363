/*
 * Declares the handler signature that takes a sender and SelectedOrderChangedEventArgs.
 */
namespace ZALRIREN.Framework.Components
{
    public delegate void SelectedOrderChangedEventHandler(object sender, SelectedOrderChangedEventArgs e);
}
