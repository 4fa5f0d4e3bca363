/*
 * Bond, counterparty, trader and position queries. Each is sent at once on the calling thread
 * through Send, with no error check. A failure answer still comes back with the server's
 * error_code, error_no and error_info, so callers test error_code for "0" before using the result.
 */
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    public class MarketDataService : DataServiceBase
    {
        public MarketDataService(HttpServiceClient client) : base(client)
        {
        }

        /// <summary>
        /// The bond comes back as a single object in result.
        /// </summary>
        public ServerResponseSingleData<Bond> QueryBondBaseFtorInfo(QueryBondBaseFtorInfoReq request)
        {
            return Send<ServerResponseSingleData<Bond>>(ServiceFunctions.QueryBondBaseFtorInfo, request);
        }

        /// <summary>
        /// The paged answer holds its rows in result.rows, the way GlobalData reads portfolios.
        /// </summary>
        public ServerResponseWithPage<BondSummary> GueryBondListByBlurCodeOrName(QueryBondListByBlurCodeOrNameReq request)
        {
            return Send<ServerResponseWithPage<BondSummary>>(ServiceFunctions.QueryBondListByBlurCodeOrName, request);
        }

        public ServerResponseWithPage<CounterParty> QueryCounterpartyPage(QueryCounterpartyPageReq request)
        {
            return Send<ServerResponseWithPage<CounterParty>>(ServiceFunctions.QueryCounterpartyPage, request);
        }

        public ServerResponseWithPage<CounterPartyTrader> QueryTraderPage(QueryTraderPageReq request)
        {
            return Send<ServerResponseWithPage<CounterPartyTrader>>(ServiceFunctions.QueryTraderPage, request);
        }

        /// <summary>
        /// Unlike the account query, the portfolio id is an int here. It is sent as the request
        /// field portfolio_id.
        /// </summary>
        public ServerResponse<BondPosition> QueryPositionInventoryForBond(int portfolioId)
        {
            return Send<ServerResponse<BondPosition>>(ServiceFunctions.QueryPositionInventoryForBond, new { portfolio_id = portfolioId });
        }
    }
}
