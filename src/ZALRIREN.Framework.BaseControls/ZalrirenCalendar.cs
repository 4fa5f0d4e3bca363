using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Calendar of the date pickers' popups.
    /// </summary>
    public class ZalrirenCalendar : Calendar
    {
    }
}
