namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public struct OrderStatus
    {
        /// <summary>
        /// Codes start at 1, so 0 matches no status. Only Modified (4) and Expired (14) share both
        /// name and number with OrderExecuteStatus. Other shared names, such as Dealed, have
        /// different numbers.
        /// </summary>
        public const int Draft = 1;    //草稿
        public const int Requested = 2;       //已申请
        public const int WithDraw = 3;        //已撤销
        public const int Modified = 4;       //已修改
        public const int RiskManageRefuse = 5;    //风控拒绝
        public const int RiskManagePass = 6;    //风控通过
        public const int ApproveRefuse = 7;   //审批拒绝
        public const int Approved = 8;        //审批通过
        public const int DispatchRefuse = 9;  //交易执行拒绝
        public const int WaitExecute = 10;    //交易执行待处理
        public const int Executing = 11;      //已执行中
        public const int Dealed = 12;         //交易执行完成
        public const int Completed = 13;      //已完成
        public const int Expired = 14;      //已到期
    }
}
