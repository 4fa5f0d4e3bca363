/*
 * Defines a plain bond record and a UserControl that shows fixed sample bond data either as a grid
 * or as a grouped column chart. The constructor builds the chart series, the category labels and a
 * number formatter. It then makes the control its own DataContext so the XAML chart can bind to
 * them, fills two in-memory bond lists and shows the first in the grid. A switch toggles between
 * grid and chart, and a select box swaps the grid's source between the two lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ZALRIREN.Framework.BaseControls;
using LiveCharts;
using LiveCharts.Wpf;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Plain data holder for one bond row; it implements no change-notification interface, so
    /// editing a property after binding raises no event a view could observe.
    /// </summary>
    public class NewBond 
    {
        /// <summary>
        /// Private auto-property used as the backing store; the date is held as a yyyyMMdd integer,
        /// so values such as 20220802 sort chronologically as plain numbers.
        /// </summary>
        private int _issueDate { get; set; }
        /// <summary>
        /// 发行日期（20220802）
        /// </summary>
        public int issueDate
        {
            get => _issueDate;
            // The setter writes only when the value differs, so assigning the same value is a
            // no-op, and nothing else happens on a change.
            set
            {
                if (_issueDate != value)
                {
                    _issueDate = value;
                  
                }
            }
        }
        private string _shortName { get; set; }
        public string shortName
        {
            get => _shortName;
            set
            {
                if (_shortName != value)
                {
                    _shortName = value;
               
                }
            }
        }

        private string _bondLimit { get; set; }
        /// <summary>
        /// 期限（7年）
        /// </summary>
        public string bondLimit
        {
            get => _bondLimit;
            set
            {
                if (_bondLimit != value)
                {
                    _bondLimit = value;
                   
                }
            }
        }

        /// <summary>
        /// Held as float, so amounts such as 30f are exact, but values needing more than about
        /// seven significant digits lose precision.
        /// </summary>
        private float _issueAmount { get; set; }
        /// <summary>
        /// 发行量
        /// </summary>
        public float issueAmount
        {
            get => _issueAmount;
            set
            {
                if (_issueAmount != value)
                {
                    _issueAmount = value;
                    
                }
            }
        }

        /// <summary>
        /// Kept as free text; the sample rows use a full-width colon between hour and minute, so
        /// the value is never parsed as a time.
        /// </summary>
        private string _biddingTime { get; set; }
        /// <summary>
        /// 招标/发行时间
        /// </summary>
        public string biddingTime
        {
            get => _biddingTime;
            set
            {
                if (_biddingTime != value)
                {
                    _biddingTime = value;
               
                }
            }
        }

        private int _previousIssu { get; set; }
        /// <summary>
        /// 往次发行
        /// </summary>
        public int previousIssu
        {
            get => _previousIssu;
            set
            {
                if (_previousIssu != value)
                {
                    _previousIssu = value;
                  
                }
            }
        }

        private int _reminderDate { get; set; }
        /// <summary>
        /// 提醒缴款时间（20220802）
        /// </summary>
        public int reminderDate
        {
            get => _reminderDate;
            set
            {
                if (_reminderDate != value)
                {
                    _reminderDate = value;
                  
                }
            }
        }

        private int _offeringDay { get; set; }
        /// <summary>
        /// 起息日（20220802）
        /// </summary>
        public int offeringDay
        {
            get => _offeringDay;
            set
            {
                if (_offeringDay != value)
                {
                    _offeringDay = value;
                   
                }
            }
        }


    }

    /// <summary>
    /// CompNewBondDataList.xaml 的交互逻辑
    /// </summary>
    public partial class CompNewBondDataList : UserControl
    {
        /// <summary>
        /// Three column series, one per week, each holding six values aligned by index with Labels.
        /// </summary>
        public SeriesCollection SeriesCollection { get; set; }

        /// <summary>
        /// Category names for the chart axis; index i labels the i-th value of every series.
        /// </summary>
        public string[] Labels { get; set; }

        /// <summary>
        /// Axis value formatter; "N" follows the current culture, so 5410.97 shows as 5,410.97
        /// where the comma is the group separator.
        /// </summary>
        public Func<double, string> Formatter { get; set; }

        /// <summary>
        /// Rows for the two weeks the select box switches between; both are assigned only in the
        /// constructor, after InitializeComponent.
        /// </summary>
        List<NewBond> lastNewBonds;
        List<NewBond> thisNewBonds;
        public CompNewBondDataList()
        {
            InitializeComponent();
            // In each series the sixth value is the sum of the first five, for example 3101.7 +
            // 560 + 383.7 + 423.9 + 941.67 = 5410.97, matching the last label's column.
            SeriesCollection = new SeriesCollection
            {
                new ColumnSeries
                {
                    Title = "上周",
                    Values = new ChartValues<double> { 3101.7, 560, 383.7, 423.9, 941.67, 5410.97 }
                },
                new ColumnSeries
                {
                    Title = "这周",
                    Values = new ChartValues<double> { 650, 350, 320, 443.10, 767.34,2530.44 }
                },
                new ColumnSeries
                {
                    Title = "下周",
                    Values = new ChartValues<double> { 0, 0,0, 0, 289.38,289.38 }
                }
            };

            Labels = new[] { "国债", "国开", "进出口银行", "农发", "地方债", "总发行量" };
            Formatter = value => value.ToString("N");

            // Set after the chart properties are assigned, because they raise no change
            // notification and the bindings read them when the DataContext is applied.
            DataContext = this;

            // Sample rows held in memory; each list is built once, and the grid is given the list
            // itself by reference.
            lastNewBonds = new List<NewBond>{
                new NewBond{issueDate=20220725,shortName="22国开04（增发）",bondLimit="7Y",
                    issueAmount=30f,biddingTime="9：30-10：30",reminderDate=20220728,offeringDay=20220801,  previousIssu=70 },
                new NewBond{issueDate=20220725,shortName="22国开04（增发）",bondLimit="5Y",
                    issueAmount=90f,biddingTime="9：30-10：30",reminderDate=20220728,offeringDay=20220801,  previousIssu=110 },
                new NewBond{issueDate=20220725,shortName="22国开11",bondLimit="10Y",
                    issueAmount=3f,biddingTime="15：00-15：40",reminderDate=20220729,offeringDay=20220803,  previousIssu=70 },
                new NewBond{issueDate=20220726,shortName="2四川债85",bondLimit="7Y",
                    issueAmount=2f,biddingTime="15：00-15：40",reminderDate=20220729,offeringDay=20220804,  previousIssu=130 },
                new NewBond{issueDate=20220727,shortName="22四川债86",bondLimit="2Y",
                    issueAmount=30f,biddingTime="15：00-15：40",reminderDate=20220729,offeringDay=20220801,  previousIssu=70 },
                new NewBond{issueDate=20220727,shortName="22农发清发02（增发21）",bondLimit="307Y",
                    issueAmount=150f,biddingTime="15：00-15：40",reminderDate=20220729,offeringDay=20220805,  previousIssu=79 },
                new NewBond{issueDate=20220727,shortName="22农发清发03（增发5）",bondLimit="10Y",
                    issueAmount=1f,biddingTime="16：00-16：40",reminderDate=20220729,offeringDay=20220806,  previousIssu=65 },
                new NewBond{issueDate=20220728,shortName="22农发04（增发8）",bondLimit="20Y",
                    issueAmount=16f,biddingTime="9：30-10：30",reminderDate=20220729,offeringDay=20220807, previousIssu=79 },
                new NewBond{issueDate=20220728,shortName="22湖北债144",bondLimit="7Y",
                    issueAmount=30f,biddingTime="16：00-16：40",reminderDate=20220730,offeringDay=20220808, previousIssu=79 },
                new NewBond{issueDate=20220729,shortName="22吉林债43",bondLimit="10Y",
                    issueAmount=150f,biddingTime="16：00-16：40",reminderDate=20220730,offeringDay=20220801, previousIssu=79 }
            };
            thisNewBonds = new List<NewBond>{
                new NewBond{issueDate=20220805,shortName="22安徽债55N",bondLimit="7Y",
                    issueAmount=78f,biddingTime="9：30-10：30",reminderDate=20220728,offeringDay=20220801, previousIssu=79 },
                new NewBond{issueDate=20220805,shortName="22安徽债56N",bondLimit="5Y",
                    issueAmount=56f,biddingTime="9：30-10：30",reminderDate=20220729,offeringDay=20220802, previousIssu=85 },
                new NewBond{issueDate=20220805,shortName="22安徽债57N",bondLimit="7Y",
                    issueAmount=30f,biddingTime="15：00-15：40",reminderDate=20220730,offeringDay=20220803, previousIssu=65 },
                new NewBond{issueDate=20220806,shortName="22辽宁债24N",bondLimit="3Y",
                    issueAmount=12f,biddingTime="15：00-15：40",reminderDate=20220730,offeringDay=20220804, previousIssu=60 }
            };

            // The initial grid source matches select box index 0, which the selection handler maps
            // to this same list.
            newBondZalrirenDataGrid.ItemsSource = lastNewBonds;
         
        }

        public enum WeekButtons
        {
            本周,
            下周
        }

        /// <summary>
        /// IsChecked is compared with true, so a null state takes the else branch. When on, only
        /// the chart is shown. Otherwise the grid and week selector are shown and the chart is
        /// hidden, since the selector only affects the grid.
        /// </summary>
        private void ZalrirenCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((sender as ZalrirenSwitch).IsChecked == true)
            {

                newBondZalrirenDataGrid.Visibility = Visibility.Collapsed;
                weekZalrirenSelectBox.Visibility = Visibility.Collapsed;
                newBondCartesianChart.Visibility = Visibility.Visible;

            }
            else
            {

                newBondZalrirenDataGrid.Visibility = Visibility.Visible;
                weekZalrirenSelectBox.Visibility = Visibility.Visible;
                newBondCartesianChart.Visibility = Visibility.Collapsed;
            }
           
        }


        private void weekZalrirenSelectBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads the box from sender; this local shadows the field of the same name.
            var weekZalrirenSelectBox= sender as ZalrirenSelectBox;
            // SelectionChanged can fire while InitializeComponent runs, before the lists exist, so
            // the handler returns until the constructor has built them.
            if (thisNewBonds == null)
            {
                return;
            }
            // Index 0 shows lastNewBonds; any other index, including -1 when nothing is selected,
            // shows thisNewBonds.
            if (weekZalrirenSelectBox.SelectedIndex != 0)
            {
                newBondZalrirenDataGrid.ItemsSource = thisNewBonds;
            }
            else
            {
                newBondZalrirenDataGrid.ItemsSource = lastNewBonds;
            }
        }
    }
}
