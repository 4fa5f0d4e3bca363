using System.Collections.ObjectModel;
using System.Linq;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 组合的现券持仓，由组合的成交累计：买入加、卖出减
    /// </summary>
    public class CompBondPositionViewModel : FCViewModelBase
    {
        private readonly IDataCenterContext _dataCenterContext;

        private ObservableCollection<BondPosition> _bondPositions = new ObservableCollection<BondPosition>();

        public CompBondPositionViewModel(IDataCenterContext dataCenterContext, ILoggerContext loggerContext) : base(loggerContext)
        {
            _dataCenterContext = dataCenterContext;
        }

        /// <summary>
        /// 持仓
        /// </summary>
        public ObservableCollection<BondPosition> BondPositions
        {
            get => _bondPositions;
            set
            {
                if (_bondPositions != value)
                {
                    _bondPositions = value;
                    OnPropertyChanged(nameof(BondPositions));
                }
            }
        }

        /// <summary>
        /// The bonds the portfolio holds: per bond, the face value bought less the face value
        /// sold, in bonds of 100. A failed query leaves the list empty.
        /// </summary>
        public void QueryPositions(int? portfolioId)
        {
            BondPositions = new ObservableCollection<BondPosition>();
            if (portfolioId == null)
            {
                return;
            }
            this.BusyAndServiceExecute(_dataCenterContext, p => p.OrderService.QueryPortfolioDeals(portfolioId.Value), res =>
            {
                if (res?.error_code != "0" || !(res is ServerResponseWithPage<BankDeal> deals) || deals.result?.rows == null)
                {
                    LoggerContext.DefaultLogger.Debug("CompBondPositionViewModel QueryPositions " + res?.error_info);
                    return;
                }
                var positions = deals.result.rows
                    .Where(x => x.EntrustDirection == EntrustDirectionType.Buy || x.EntrustDirection == EntrustDirectionType.Sell)
                    .GroupBy(x => x.SecurityCode)
                    .Select(g => new BondPosition
                    {
                        SecurityCode = g.Key,
                        SecurityName = g.First().SecurityName,
                        posQuantity = (double)g.Sum(x => (x.EntrustDirection == EntrustDirectionType.Buy ? 1 : -1) * (x.ParvalueTotal ?? 0) / 100),
                    })
                    .Where(x => x.posQuantity != 0);
                BondPositions = new ObservableCollection<BondPosition>(positions);
            });
        }
    }
}
