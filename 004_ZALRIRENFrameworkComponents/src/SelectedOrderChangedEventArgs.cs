using ZALRIREN.Framework.Models;
using System;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// An event of this delegate type is null until a handler subscribes; check it before raising.
    /// </summary>
    public delegate void SelectedOrderChangedEventHandler(object sender, SelectedOrderChangedEventArgs e);

    /// <summary>
    /// Carries the order that became selected; the value is set once in the constructor and is
    /// read-only afterwards.
    /// </summary>
    public class SelectedOrderChangedEventArgs : EventArgs
    {
        public SelectedOrderChangedEventArgs(QueryOrder selectedOrder)
        {
            this.SelectedOrder = selectedOrder;
        }

        public QueryOrder SelectedOrder { get; private set; }
    }
}
