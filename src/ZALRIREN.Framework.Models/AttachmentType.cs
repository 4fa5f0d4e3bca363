namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 附件类型，用于记录附件类型
    /// </summary>
    public struct AttachmentType
    {
        /// <summary>
        /// 财务单据
        /// </summary>
        public const int FinancialBill = 1;

        /// <summary>
        /// 业务单据
        /// </summary>
        public const int DealBill = 2;

        /// <summary>
        /// 交易前台附件窗口
        /// </summary>
        public const int TranscationAttachment = 3;
        
        /// <summary>
        /// 系统内附件窗口
        /// </summary>
        public const int OtherAttachment = 4;

        /// <summary>
        /// 交易审批单据
        /// </summary>
        public const int ApprovalBill = 5;
     }
}
