/*
 * Fills the open-market grid with seven fixed OpenMarket rows built in the constructor.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.Models;


namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompOpenMarket.xaml 的交互逻辑
    /// </summary>
    public partial class CompOpenMarket : UserControl
    {
        public CompOpenMarket()
        {
            InitializeComponent();

            // Entries without openMarketRate keep whatever default OpenMarket gives that property;
            // dates are written as eight-digit integers such as 20220725.
            List<OpenMarket> openMarkets=new List<OpenMarket>{
                new OpenMarket { openMarketDate=20220725,openMarketWay="逆回购",openMarketLimit="7天",openMarketRate=2.1D,openMarketTotalAmount=50D},
                new OpenMarket { openMarketDate=20220726,openMarketWay="逆回购到期",openMarketLimit="7天",openMarketTotalAmount=120D},
                new OpenMarket { openMarketDate=20220727,openMarketWay="逆回购",openMarketLimit="7天",openMarketRate=2.1D,openMarketTotalAmount=50D},
                new OpenMarket { openMarketDate=20220728,openMarketWay="逆回购到期",openMarketLimit="7天",openMarketRate=2.1D,openMarketTotalAmount=70D },
                new OpenMarket{openMarketDate=20220801,openMarketWay="逆回购到期",openMarketLimit="7天",openMarketTotalAmount=30D},
                new OpenMarket{openMarketDate=20220804,openMarketWay="逆回购到期",openMarketLimit="7天",openMarketTotalAmount=30D},
                new OpenMarket{openMarketDate=20220805,openMarketWay="逆回购到期",openMarketLimit="7天",openMarketTotalAmount=30D}
            };
            // The list is local, so the grid holds the only reference, and nothing else in the
            // control can reach the rows afterwards.
            openMarketZalrirenDataGrid.ItemsSource = openMarkets;
                
        }
    }
}
