/*
 * Plain per-order result record: the execution and quote ids, plus an error code and its text.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 报价发送、修改、成交时每个订单执行的结果；ErrorCode 为 "0" 表示成功
    /// </summary>
    public class OrderExecuteResultDTO
    {
        public long? OrderExecuteId { get; set; }

        public long? QuoteId { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorInfo { get; set; }
    }
}
