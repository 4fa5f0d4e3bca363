/*
 * Gives typed access to the server calls for quotes and deals. Each method sends its payload under
 * its own ServiceFunctions entry through the inherited Send and returns the response type it
 * declares. Nothing is checked or changed on the client side, so an empty list or a null request
 * goes to Send as given.
 */
using System.Collections.Generic;
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Quotes sent to counterparties and the deals they lead to; each list call answers one
    /// result per quote.
    /// </summary>
    public class QuoteService : DataServiceBase
    {
        /// <summary>
        /// The HTTP client goes straight to the base class, which performs every Send below.
        /// </summary>
        public QuoteService(HttpServiceClient client) : base(client)
        {
        }

        /// <summary>
        /// The list is sent as the whole payload, so the caller decides which quotes go out
        /// together.
        /// </summary>
        public ServerResponse<OrderExecuteResultDTO> SendExecute(List<Quote> quotes)
        {
            return Send<ServerResponse<OrderExecuteResultDTO>>(ServiceFunctions.SendExecute, quotes);
        }

        public ServerResponse<OrderExecuteResultDTO> UpdateExecute(List<Quote> quotes)
        {
            return Send<ServerResponse<OrderExecuteResultDTO>>(ServiceFunctions.UpdateExecute, quotes);
        }

        /// <summary>
        /// Unlike SendExecute and UpdateExecute, the deal calls take QueryQuote records rather than
        /// Quote.
        /// </summary>
        public ServerResponse<OrderExecuteResultDTO> ConfirmDeal(List<QueryQuote> quotes)
        {
            return Send<ServerResponse<OrderExecuteResultDTO>>(ServiceFunctions.ConfirmDeal, quotes);
        }

        public ServerResponse<OrderExecuteResultDTO> RefuseDeal(List<QueryQuote> quotes)
        {
            return Send<ServerResponse<OrderExecuteResultDTO>>(ServiceFunctions.RefuseDeal, quotes);
        }

        /// <summary>
        /// The quotes of one order execution.
        /// </summary>
        public ServerResponse<QueryQuote> QueryReqQuoteResponse(string orderExecuteId)
        {
            // The id is wrapped in an anonymous object, so the payload carries it under the
            // property name orderExecuteId.
            return Send<ServerResponse<QueryQuote>>(ServiceFunctions.QueryReqQuoteResponse, new { orderExecuteId });
        }

        /// <summary>
        /// The request is passed through untouched; its shape depends on the caller, and the
        /// response comes back paged.
        /// </summary>
        public ServerResponseWithPage<QueryQuote> QueryQuoteInfo(object request)
        {
            return Send<ServerResponseWithPage<QueryQuote>>(ServiceFunctions.QueryQuoteInfo, request);
        }

        /// <summary>
        /// Same pattern as QueryQuoteInfo, but under the pledge repo function.
        /// </summary>
        public ServerResponseWithPage<QueryQuote> QueryPledgeRepoQuoteInfo(object request)
        {
            return Send<ServerResponseWithPage<QueryQuote>>(ServiceFunctions.QueryPledgeRepoQuoteInfo, request);
        }
    }
}
