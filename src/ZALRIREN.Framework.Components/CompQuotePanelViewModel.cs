/*
 * Fills QuoteInfoList with a fixed set of sample quote rows. Each inner list is read by position
 * as name, repo amount, reverse repo amount, the two dealable amounts, then the two rates. Each
 * becomes a CompQuotePanelModel and is appended in list order.
 */
using ZALRIREN.Framework.BaseControls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompQuotePanelViewModel
    {
        /// <summary>
        /// Created in the constructor, but a caller may replace the whole collection through the
        /// public setter.
        /// </summary>
        public ObservableCollection<CompQuotePanelModel> QuoteInfoList { get; set; }

        public CompQuotePanelViewModel()
        {
            QuoteInfoList = new ObservableCollection<CompQuotePanelModel>();
            // The numeric literals here are doubles; because the rows are dynamic, the casts below
            // convert them to decimal at runtime.
            foreach (var item in new List<List<dynamic>>() {
                new List<dynamic>(){"R001",74.00,70.00,73.00,69.00,2.08,2.12},
                new List<dynamic>(){"R001_mini",68.6,70.4,68.6,61.4,2.11,2.18},
                new List<dynamic>(){"R002",54.00,43.00,null,42.00,2.55,2.56},
                new List<dynamic>(){"R003",7.00,3.00,7.00,2.00,2.81,2.90},
                new List<dynamic>(){"R004",12.00,6.00,10.00,5.00,2.88,2.92},
                new List<dynamic>(){"R007",32.00,39.00,28.00,45.00,2.90,2.95},
                new List<dynamic>(){"R007_mini",25.00,32.50,19.00,26.00,2.91,2.95},
                new List<dynamic>(){"R014",20.00,22.00,21.00,19.00,2.98,3.01},
                new List<dynamic>(){"R014_mini",15.00,19.00,7.00,12.00,3.00,3.03},
                new List<dynamic>(){"R021",6.00,5.00,3.00,3.00,3.11,3.15},
                new List<dynamic>(){"R021_mini",6.00,7.70,1.50,5.00,3.12,3.22},
                new List<dynamic>(){"R1M",5.00,3.00,3.00,2.00,3.22,3.30},
                new List<dynamic>(){"R1M_mini",4.00,5.00,2.00,4.00,3.21,3.30},
                new List<dynamic>(){"R3M",1.00,2.00,1.00,2.00,3.50,3.60},
                new List<dynamic>(){"R3m_mini",1.00,1.00,null,1.00,3.50,3.60}
            })
            {
                // For R002 and R3m_mini the fourth entry is null, and the (decimal?) cast yields
                // null. A null in any non-nullable slot, or a non-number there, would throw at
                // runtime.
                this.QuoteInfoList.Add(new CompQuotePanelModel() { StockName = (string)item[0], RepoAmount = (decimal)item[1], ReverseRepoAmount = (decimal)item[2], RepoCanDealAmount = (decimal?)item[3], ReverseRepoCanDealAmount = (decimal?)item[4], RepoRate = (decimal)item[5], ReverseRepoRate = (decimal)item[6] });
            }
        }
    }
}
