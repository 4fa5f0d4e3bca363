// Stand-in for LiveCharts' SeriesCollection (LiveCharts): the series a chart draws.
using System.Collections.ObjectModel;
using LiveCharts.Wpf;

namespace LiveCharts
{
    /// <summary>
    /// The series a chart draws, side by side for each axis label.
    /// </summary>
    public class SeriesCollection : ObservableCollection<ColumnSeries>
    {
    }
}
