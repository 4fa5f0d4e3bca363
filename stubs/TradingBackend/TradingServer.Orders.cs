// Stand-in for the trading back-end server: orders, the approval workflow, quotes and deals.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TradingBackend
{
    public partial class TradingServer
    {
        private const string Waiting = "待审批";

        /// <summary>
        /// A change replaces lists, and its empty (null) fields leave the kept ones as they are.
        /// </summary>
        private static readonly JsonMergeSettings Replace = new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace };

        private readonly List<JObject> _orders = new List<JObject>();
        private readonly List<JObject> _logs = new List<JObject>();
        private readonly List<JObject> _quotes = new List<JObject>();
        private readonly List<JObject> _deals = new List<JObject>();

        #region 订单与审批

        private JObject FindOrder(JToken request)
        {
            var id = Get(request, "OrderId");
            return _orders.FirstOrDefault(o => Same(Get(o, "OrderId"), id))
                ?? throw new RefusedException("订单不存在：" + id);
        }

        /// <summary>
        /// Keeps the order with a new id and number. A draft stays a draft (1); a sent order is
        /// requested (2) and waits as an approval task. Sending a kept draft sends that draft.
        /// </summary>
        private JToken CreateOrder(JToken request, bool draft)
        {
            var order = (JObject)request.DeepClone();
            var id = Get(order, "OrderId");
            var kept = _orders.FirstOrDefault(o => Same(Get(o, "OrderId"), id) && Get(o, "OrderStatus")?.ToString() == "1");
            if (kept != null)
            {
                kept.Merge(order, Replace);
                order = kept;
            }
            else
            {
                Set(order, "OrderId", NextId());
                Set(order, "OrderModifyId", 0);
                Set(order, "OrderNo", DateTime.Today.ToString("yyyyMMdd") + _lastId.ToString("D6"));
                _orders.Add(order);
            }
            Set(order, "OrderStatus", draft ? 1 : 2);
            if (!draft) StartTask(order, "提交", null);
            Flatten(order);
            return order;
        }

        /// <summary>
        /// Changes a kept order. A changed draft stays a draft; a changed order is modified (4),
        /// gets a new modify id and waits for approval again.
        /// </summary>
        private JToken UpdateOrder(JToken request, bool draft)
        {
            var order = FindOrder(request);
            if (draft != (Get(order, "OrderStatus")?.ToString() == "1"))
                throw new RefusedException(draft ? "订单不是草稿" : "草稿不能修改为订单");
            order.Merge(request, Replace);
            if (!draft)
            {
                Set(order, "OrderModifyId", Get(order, "OrderModifyId").Value<long>() + 1);
                Set(order, "OrderStatus", 4);
                StartTask(order, "修改", Get(request, "ModifyReason"));
            }
            Flatten(order);
            return order;
        }

        /// <summary>
        /// A bond order's BondInfo and a pledge repo order's loan (order_loan) also stand as fields
        /// of the order row, where they have a value, as the rows of the order queries carry them;
        /// the loan's repo rate is the row's OrderRate.
        /// </summary>
        private static void Flatten(JObject order)
        {
            foreach (var part in new[] { Get(order, "BondInfo"), Get(order, "order_loan") }.OfType<JObject>())
            {
                foreach (var field in part.Properties().Where(p => p.Value.Type != JTokenType.Null))
                {
                    Set(order, field.Name, field.Value.DeepClone());
                }
            }
            if (Get(order, "order_loan") is JObject loan)
            {
                Set(order, "OrderRate", Get(loan, "RepoRate"));
            }
        }

        private void StartTask(JObject order, string action, JToken remark)
        {
            Set(order, "taskId", NextId());
            Set(order, "ProcessInstanceId", "PI" + Get(order, "OrderId"));
            Set(order, "wfActionValue", Waiting);
            Log(order, action, remark);
        }

        private void Log(JObject order, string action, JToken remark)
        {
            _logs.Add(new JObject
            {
                ["wfOperationLogId"] = NextId(),
                ["procesInstanceId"] = Get(order, "ProcessInstanceId"),
                ["taskId"] = Get(order, "taskId"),
                ["wfNodeName"] = "审批",
                ["wfActionName"] = action,
                ["Remark"] = remark,
                ["createUtime"] = Now()
            });
        }

        /// <summary>
        /// Passes ("通过") or rejects ("不通过", status 7) the waiting task; a passed order is handed
        /// on to execution (交易执行待处理, status 10).
        /// </summary>
        private JToken SubmitTask(JToken request)
        {
            var order = _orders.FirstOrDefault(o => Same(Get(o, "taskId"), Get(request, "taskId")))
                ?? throw new RefusedException("审批任务不存在：" + Get(request, "taskId"));
            if (Get(order, "wfActionValue")?.ToString() != Waiting)
                throw new RefusedException("审批任务已处理");
            var decision = Get(request, "decision")?.ToString();
            if (decision != "通过" && decision != "不通过")
                throw new RefusedException("审批结论无效：" + decision);
            var passed = decision == "通过";
            Set(order, "OrderStatus", passed ? 10 : 7);
            Set(order, "wfActionValue", passed ? "审批通过" : "审批拒绝");
            Log(order, decision, Get(request, "remark"));
            return order;
        }

        /// <summary>
        /// Links uploaded files to a kept order; files that were never uploaded are left out of
        /// the answer.
        /// </summary>
        private JToken CreateOrderAttach(JToken request)
        {
            var order = FindOrder(request);
            var linked = Get(order, "AttachInfoList") as JArray ?? new JArray();
            var answer = new JArray();
            foreach (var item in Get(request, "AttachInfoCommandList")?.Children() ?? Enumerable.Empty<JToken>())
            {
                if (!_files.TryGetValue(Get(item, "FileId")?.Value<long?>() ?? 0, out var file)) continue;
                var attach = new JObject
                {
                    ["FileId"] = file["fileId"],
                    ["FileOriginName"] = file["fileOriginName"],
                    ["FileSize"] = file["fileSize"],
                    ["FileClassifyNo"] = Get(item, "FileClassifyNo"),
                    ["OrderId"] = Get(order, "OrderId"),
                    ["CreateUtime"] = Now()
                };
                linked.Add(attach);
                answer.Add(attach);
            }
            Set(order, "AttachInfoList", linked);
            return answer;
        }

        private JToken RemoveOrderAttach(JToken request)
        {
            var order = FindOrder(request);
            var ids = Get(request, "FileIdList")?.Select(x => Get(x, "FileId")).ToList() ?? new List<JToken>();
            foreach (var attach in (Get(order, "AttachInfoList") as JArray)?.Where(a => ids.Any(id => Same(id, Get(a, "FileId")))).ToList()
                ?? new List<JToken>())
            {
                attach.Remove();
            }
            return null;
        }

        #endregion

        #region 报价与成交

        /// <summary>
        /// Applies change to each quote of the list and answers one result per quote.
        /// </summary>
        private JToken EachQuote(JToken request, Action<JObject> change)
        {
            var results = new JArray();
            foreach (JObject quote in request.Children<JObject>())
            {
                var result = new JObject { ["ErrorCode"] = "0", ["ErrorInfo"] = "" };
                try
                {
                    change(quote);
                }
                catch (RefusedException ex)
                {
                    result["ErrorCode"] = "-1";
                    result["ErrorInfo"] = ex.Message;
                }
                result["QuoteId"] = Get(quote, "QuoteId");
                result["OrderExecuteId"] = Get(quote, "OrderExecuteId");
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// Keeps a sent quote (status 2) of today under a new quote id, and a new execution id
        /// unless it has one; its kept order is being executed (11).
        /// </summary>
        private void SendQuote(JObject quote)
        {
            var kept = (JObject)quote.DeepClone();
            Set(kept, "QuoteId", NextId());
            if (Get(kept, "OrderExecuteId")?.Type != JTokenType.Integer) Set(kept, "OrderExecuteId", NextId());
            Set(kept, "OrderExecuteStatus", 2);
            Set(kept, "BusinessDate", int.Parse(DateTime.Today.ToString("yyyyMMdd")));
            var order = OrderOf(kept);
            if (order != null) Set(order, "OrderStatus", 11);
            _quotes.Add(kept);
            Set(quote, "QuoteId", Get(kept, "QuoteId"));
            Set(quote, "OrderExecuteId", Get(kept, "OrderExecuteId"));
        }

        private JObject OrderOf(JObject quote)
        {
            return _orders.FirstOrDefault(o => Same(Get(o, "OrderId"), Get(quote, "OrderId")));
        }

        /// <summary>
        /// A quote as the quote queries answer it: one row with its (first) order allocation's
        /// fields beside its own.
        /// </summary>
        private static JObject Flat(JObject quote)
        {
            var row = (JObject)quote.DeepClone();
            foreach (var field in ((Get(row, "OrderAllocateList") as JArray)?.FirstOrDefault() as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                if (Field(row, field.Name) == null) row[field.Name] = field.Value;
            }
            return row;
        }

        /// <summary>
        /// Finds the kept quote by its quote id, or by its execution id when the request has no
        /// quote id.
        /// </summary>
        private JObject FindQuote(JObject quote)
        {
            var quoteId = Get(quote, "QuoteId");
            var kept = quoteId != null && quoteId.Type != JTokenType.Null
                ? _quotes.FirstOrDefault(q => Same(Get(q, "QuoteId"), quoteId))
                : _quotes.FirstOrDefault(q => Same(Get(q, "OrderExecuteId"), Get(quote, "OrderExecuteId")));
            if (kept == null) throw new RefusedException("报价不存在");
            Set(quote, "QuoteId", Get(kept, "QuoteId"));
            Set(quote, "OrderExecuteId", Get(kept, "OrderExecuteId"));
            return kept;
        }

        private JObject ChangeQuote(JObject quote, int status, bool update)
        {
            var kept = FindQuote(quote);
            if (update) kept.Merge(quote, Replace);
            Set(kept, "OrderExecuteStatus", status);
            return kept;
        }

        /// <summary>
        /// A confirmed quote is dealt (10), gets a deal number, and becomes a deal with its own
        /// id: its order's fields (executor, names, trade date ...) with the quote's over them.
        /// </summary>
        private void ConfirmQuote(JObject quote)
        {
            var kept = ChangeQuote(quote, 10, false);
            var deal = (JObject)OrderOf(kept)?.DeepClone() ?? new JObject();
            deal.Merge(kept, Replace);
            Set(deal, "DealId", NextId());
            Set(kept, "DealNo", "D" + _lastId);
            _deals.Add(deal);
        }

        /// <summary>
        /// The bonds a portfolio holds from its deals: per bond, the face value bought less the
        /// face value sold, in bonds of 100; bonds that come to nothing are left out.
        /// </summary>
        private JToken BondPositions(JToken request)
        {
            return new JArray(_deals.Where(d => Matches(d, request) && (Same(Get(d, "EntrustDirection"), 1) || Same(Get(d, "EntrustDirection"), 2)))
                .GroupBy(d => Get(d, "SecurityCode")?.ToString())
                .Select(g => new JObject
                {
                    ["SecurityCode"] = g.Key,
                    ["SecurityName"] = Get(g.First(), "SecurityName"),
                    ["posQuantity"] = g.Sum(d => (Same(Get(d, "EntrustDirection"), 1) ? 1 : -1) * (Get(d, "ParvalueTotal")?.Value<decimal?>() ?? 0) / 100)
                })
                .Where(p => p.Value<decimal>("posQuantity") != 0));
        }

        #endregion
    }
}
