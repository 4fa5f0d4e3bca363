using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// The own side's accounts and traders.
    /// </summary>
    public class AccountService : DataServiceBase
    {
        public AccountService(HttpServiceClient client) : base(client)
        {
        }

        /// <summary>
        /// The trading accounts of a portfolio.
        /// </summary>
        public ServerResponse<Self> QueryPortfolioCpty(string portfolioId)
        {
            return Send<ServerResponse<Self>>(ServiceFunctions.QueryPortfolioCpty, new { portfolio_id = portfolioId });
        }

        /// <summary>
        /// One page of the own side's traders.
        /// </summary>
        public ServerResponseWithPage<SelfTrader> QuerySelfTraderPage(QuerySelfTraderPageReq request)
        {
            return Send<ServerResponseWithPage<SelfTrader>>(ServiceFunctions.QuerySelfTraderPage, request);
        }

        public ServerResponse<OwnerTrader> QueryCurrentBankTraderset()
        {
            return Send<ServerResponse<OwnerTrader>>(ServiceFunctions.QueryCurrentBankTraderset, new { });
        }
    }
}
