// Stand-in for the trading back-end server, which can't be had: orders and their approval
// workflow, quotes and deals, accounts, market data, attachments and pricing, kept in memory.
// It answers each request from what earlier requests sent and from its own small reference data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TradingBackend
{
    /// <summary>
    /// The server behind the Communication client: takes a service, a function id and a JSON body
    /// and answers JSON with error_code ("0" is success), error_no, error_info and result.
    /// </summary>
    public partial class TradingServer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        private readonly object _lock = new object();
        private readonly Dictionary<string, Func<JToken, JToken>> _functions;
        private readonly JObject _reference;
        private long _lastId;

        public TradingServer()
        {
            using (var stream = typeof(TradingServer).Assembly.GetManifestResourceStream("TradingBackend.ReferenceData.json"))
            using (var reader = new StreamReader(stream))
            {
                _reference = JsonConvert.DeserializeObject<JObject>(reader.ReadToEnd(), Settings);
            }
            _functions = new Dictionary<string, Func<JToken, JToken>>
            {
                ["createOrder"] = r => CreateOrder(r, false),
                ["createOrderDraft"] = r => CreateOrder(r, true),
                ["appendManualDealOrder"] = r => CreateOrder(r, false),
                ["updateOrder"] = r => UpdateOrder(r, false),
                ["updateOrderDraft"] = r => UpdateOrder(r, true),
                ["queryOrderDetail"] = FindOrder,
                ["queryTraderOrder"] = r => Page(_orders.Where(o => Matches(o, r)), r),
                ["queryMyOrderTasks"] = r => Page(_orders.Where(o => o["taskId"] != null && Matches(o, r)), r),
                ["queryWorkflowOperationLogs"] = r => new JArray(_logs.Where(l => Same(l["procesInstanceId"], r["processInstanceId"]))),
                ["submitTask"] = SubmitTask,
                ["createOrderAttach"] = CreateOrderAttach,
                ["removeOrderAttach"] = RemoveOrderAttach,
                ["sendExecute"] = r => EachQuote(r, SendQuote),
                ["updateExecute"] = r => EachQuote(r, q => ChangeQuote(q, 4, true)),
                ["confirmDeal"] = r => EachQuote(r, ConfirmQuote),
                ["refuseDeal"] = r => EachQuote(r, q => ChangeQuote(q, 12, false)),
                ["queryReqQuoteResponse"] = r => new JArray(_quotes.Select(Flat).Where(q => Matches(q, r))),
                ["queryQuoteInfo"] = r => Page(_quotes.Select(Flat).Where(q => Matches(q, r)), r),
                ["queryPledgeRepoQuoteInfo"] = r => Page(_quotes.Select(Flat).Where(q => Matches(q, r)), r),
                ["queryBankDealCommon"] = r => Page(_deals.Where(d => Matches(d, r)), r),
                ["queryPositionInventoryForBond"] = BondPositions,
                ["queryPortfolioCpty"] = r => new JArray(Reference("selves").Where(s => Matches(s, r))),
                ["queryCurrentBankTraderset"] = r => Reference("traders"),
                ["querySelfTraderPage"] = r => Page(Reference("selfTraders").Where(t => Matches(t, r) && FindsTrader(t, r, "user_id", "user_name")), r),
                ["queryTraderPage"] = r => Page(Reference("ctpyTraders").Where(t => Matches(t, r) && FindsTrader(t, r, "ctpy_trader_no", "ctpy_trader_name")), r),
                ["queryPortfolioCommon"] = r => Page(Reference("portfolios").Where(p => Matches(p, r)), r),
                ["queryCounterpartyPage"] = r => Page(Reference("counterparties").Where(c => Matches(c, r)), r),
                ["queryBondBaseFtorInfo"] = r => FindBond(r["security_code"], r["market_no"]),
                ["queryBondListByBlurCodeOrName"] = SearchBonds,
                ["queryTradeDays"] = TradeDays,
                ["uploadFile"] = UploadFile,
                ["downloadFile"] = DownloadFile,
                ["getBondPrice"] = BondPrice,
                ["getBondAccruedInterest"] = BondAccruedInterest,
            };
            // The orders of the reference data wait for approval from the start, sent as the
            // order forms send theirs.
            foreach (var order in Reference("orders"))
            {
                CreateOrder(order, false);
            }
        }

        /// <summary>
        /// Answers one request; an unknown function or a refused request gives error_code "-1"
        /// with the reason in error_info.
        /// </summary>
        public string Handle(string service, string functionId, string body)
        {
            lock (_lock)
            {
                var answer = new JObject { ["error_code"] = "0", ["error_no"] = 0, ["error_info"] = "" };
                try
                {
                    if (functionId == null || !_functions.TryGetValue(functionId, out var function))
                        throw new RefusedException("未知功能号 " + service + "/" + functionId);
                    answer["result"] = function(JsonConvert.DeserializeObject<JToken>(body ?? "null", Settings) ?? new JObject());
                }
                catch (RefusedException ex)
                {
                    answer["error_code"] = "-1";
                    answer["error_no"] = -1;
                    answer["error_info"] = ex.Message;
                }
                return answer.ToString(Formatting.None);
            }
        }

        private class RefusedException : Exception
        {
            public RefusedException(string message) : base(message)
            {
            }
        }

        private JArray Reference(string table)
        {
            return (JArray)_reference[table];
        }

        private long NextId()
        {
            return ++_lastId;
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #region 字段比较与分页

        /// <summary>
        /// Field names are compared without case and underscores, so security_code finds
        /// SecurityCode.
        /// </summary>
        private static string Norm(string name)
        {
            return name.Replace("_", "").ToLowerInvariant();
        }

        private static JProperty Field(JToken row, string name)
        {
            return (row as JObject)?.Properties().FirstOrDefault(p => Norm(p.Name) == Norm(name));
        }

        private static JToken Get(JToken row, string name)
        {
            return Field(row, name)?.Value;
        }

        /// <summary>
        /// Sets the field under the spelling the row already has, or adds it.
        /// </summary>
        private static void Set(JObject row, string name, JToken value)
        {
            var field = Field(row, name);
            if (field != null) field.Value = value;
            else row[name] = value;
        }

        private static bool Same(JToken a, JToken b)
        {
            return a != null && b != null && a.Type != JTokenType.Null && a.ToString() == b.ToString();
        }

        private static bool IsEmpty(JToken value)
        {
            switch (value.Type)
            {
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return true;
                case JTokenType.String:
                    return value.ToString().Length == 0;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return value.Value<double>() == 0;
                case JTokenType.Boolean:
                    return !value.Value<bool>();
                default:
                    return !value.HasValues;
            }
        }

        /// <summary>
        /// A row matches when each filled request field agrees with the row's field of that name:
        /// text is found in the row's text, a list (named xxxList or not) holds the row's value,
        /// other values (ids and numbers, sent as text or not) are equal. Request fields the row
        /// lacks, and paging, don't filter.
        /// </summary>
        private static bool Matches(JToken row, JToken request)
        {
            if (!(request is JObject filter)) return true;
            foreach (var p in filter.Properties())
            {
                var name = Norm(p.Name);
                if (name == "pageno" || name == "pagesize" || p.Value is JObject || IsEmpty(p.Value)) continue;
                if (p.Value is JArray list)
                {
                    var listed = Field(row, name) ?? Field(row, name.EndsWith("list") ? name.Substring(0, name.Length - 4) : name);
                    if (listed != null && !list.Any(x => Same(x is JObject o ? o.Properties().FirstOrDefault()?.Value : x, listed.Value)))
                        return false;
                    continue;
                }
                var field = Field(row, name);
                if (field == null) continue;
                if (p.Value.Type == JTokenType.String && field.Value.Type == JTokenType.String
                    ? field.Value.ToString().IndexOf(p.Value.ToString(), StringComparison.OrdinalIgnoreCase) < 0
                    : !Same(p.Value, field.Value))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A trader search's text (query_filter) is found in the trader's number or name; no text
        /// finds every trader.
        /// </summary>
        private static bool FindsTrader(JToken trader, JToken request, string number, string name)
        {
            var text = Get(request, "query_filter");
            return text == null || IsEmpty(text) || new[] { number, name }
                .Any(f => (Get(trader, f)?.ToString() ?? "").IndexOf(text.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// One page of rows (page_no from 1) with the count of all rows; no paging fields give
        /// every row.
        /// </summary>
        private static JObject Page(IEnumerable<JToken> rows, JToken request)
        {
            var all = rows.ToList();
            var pageNo = Get(request, "page_no")?.Value<int?>() ?? 0;
            var pageSize = Get(request, "page_size")?.Value<int?>() ?? 0;
            var page = pageNo > 0 && pageSize > 0 ? all.Skip((pageNo - 1) * pageSize).Take(pageSize) : all;
            return new JObject { ["rows"] = new JArray(page), ["total"] = all.Count };
        }

        #endregion
    }
}
