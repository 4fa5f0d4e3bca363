/*
 * Account queries, each sent at once on the calling thread through Send and read back as a
 * ServerResponse type. None of them checks error_code, so a caller must test for "0" before
 * reading the result.
 */
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    public class AccountService : DataServiceBase
    {
        public AccountService(HttpServiceClient client) : base(client)
        {
        }

        public ServerResponse<Self> QueryPortfolioCpty(string portfolioId)
        {
            // The id goes out as the request field portfolio_id, as a string here.
            return Send<ServerResponse<Self>>(ServiceFunctions.QueryPortfolioCpty, new { portfolio_id = portfolioId });
        }

        public ServerResponseWithPage<SelfTrader> QuerySelfTraderPage(QuerySelfTraderPageReq request)
        {
            return Send<ServerResponseWithPage<SelfTrader>>(ServiceFunctions.QuerySelfTraderPage, request);
        }

        public ServerResponse<OwnerTrader> QueryCurrentBankTraderset()
        {
            // The empty anonymous object is serialized as "{}", so the query carries no fields.
            return Send<ServerResponse<OwnerTrader>>(ServiceFunctions.QueryCurrentBankTraderset, new { });
        }
    }
}
