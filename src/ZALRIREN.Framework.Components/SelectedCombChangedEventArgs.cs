/*
 * Event data carrying the selected Combination, set once in the constructor and read-only
 * afterward.
 */
using ZALRIREN.Framework.Models;
using System;

namespace ZALRIREN.Framework.Components
{
    public class SelectedCombChangedEventArgs : EventArgs
    {
        public SelectedCombChangedEventArgs(Combination selectedComb)
        {
            SelectedComb = selectedComb;
        }

        public Combination SelectedComb { get; private set; }
    }
}
