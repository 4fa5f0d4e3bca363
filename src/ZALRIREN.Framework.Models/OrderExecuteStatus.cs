/*
 * Execution status int codes 1 to 14, mostly an in-progress state followed by its finished one,
 * such as Sending 1 then Sended 2.
 */
namespace ZALRIREN.Framework.Models
{
    public struct OrderExecuteStatus
    {
        public const int Sending = 1;       //发送中
        public const int Sended = 2;        //已发送
        public const int Modifying = 3;     //修改中
        public const int Modified = 4;      //已修改
        public const int Withdrawing = 5;   //撤销中
        public const int Withdraw = 6;      //已撤销
        public const int WaitMatch = 7;     //待匹配
        public const int WaitDeal = 8;      //待成交
        public const int Dealing = 9;     //成交中
        public const int Dealed = 10;       //已成交
        public const int Refusing = 11;      //拒绝中
        public const int Refused = 12;      //已拒绝
        /// <summary>
        /// Scrap and Expired have no in-progress partner, and Expired is 14, the same number as
        /// OrderStatus.Expired.
        /// </summary>
        public const int Scrap = 13;        //已作废
        public const int Expired = 14;      //已到期
    }
}
