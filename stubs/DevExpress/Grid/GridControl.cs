// Stand-in for DevExpress' grid (DevExpress.Xpf.Grid). Drawing the grid is not rebuilt: it holds its
// columns and shows its view.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : ContentControl
    {
        public ObservableCollection<ColumnBase> Columns { get; } = new ObservableCollection<ColumnBase>();

        /// <summary>
        /// The view that shows the grid; it learns its grid here.
        /// </summary>
        public TableView View
        {
            get { return (TableView)Content; }
            set
            {
                value.DataControl = this;
                Content = value;
            }
        }
    }
}
