/*
 * Carries an order id and a list of attachment descriptions as plain request objects, with no
 * notification or checks. Every scalar is nullable, so an unset id, size or classification stays
 * null rather than zero, and the list is null until assigned.
 */
namespace ZALRIREN.Framework.Models
{
	public class CreateOrderAttachReq
	{

        //
        // 摘要:
        //     id
        public long? OrderId
        {
            get;
            set;
        }

        //
        // 摘要:
        //     附属文件信息列表
        public System.Collections.Generic.List<AttachInfoCommandListItem> AttachInfoCommandList
        {
            get;
            set;
        }
    }
    public class AttachInfoCommandListItem
    {
        //
        // 摘要:
        //     文件Id
        public long? FileId
        {
            get;
            set;
        }

        //
        // 摘要:
        //     文件原名
        public string FileOriginName
        {
            get;
            set;
        }

        //
        // 摘要:
        //     文件大小
        public long? FileSize
        {
            get;
            set;
        }

        //
        // 摘要:
        //     类型1-交易指令
        public int? FileClassifyNo
        {
            get;
            set;
        }
    }
}
