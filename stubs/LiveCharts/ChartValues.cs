// Stand-in for LiveCharts' ChartValues<T> (LiveCharts): the values of one series.
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>
    /// The values of one series, one per axis label, in label order.
    /// </summary>
    public class ChartValues<T> : ObservableCollection<T>
    {
    }
}
