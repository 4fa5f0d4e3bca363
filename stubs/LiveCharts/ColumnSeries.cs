// Stand-in for LiveCharts' ColumnSeries (LiveCharts.Wpf): one series drawn as columns.
using System.Collections;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// One series drawn as a column for each of its values.
    /// </summary>
    public class ColumnSeries
    {
        /// <summary>
        /// The series' name.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The series' numeric values (a <see cref="ChartValues{T}" />).
        /// </summary>
        public IList Values { get; set; }
    }
}
