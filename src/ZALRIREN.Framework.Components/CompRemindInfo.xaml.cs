/*
 * Shows a reminder list filled with fixed sample messages, each a WarnMessage holding a title, a
 * status and a message type as plain strings. The constructor builds the list after
 * InitializeComponent and hands it to the list box, whose XAML decides how the three properties
 * are displayed.
 */
#pragma warning disable CS0121
using System.Collections.Generic;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompRemindInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CompRemindInfo : UserControl
    {
        public CompRemindInfo()
        {
            InitializeComponent();
            #region 演示数据绑定到消息列表上
            // Status is a string code ("1", "2" or "3" here), so any comparison against it is
            // textual.
            List<WarnMessage> warnMessages = new List<WarnMessage> {
                new WarnMessage{ Title="证券【1553020.IB  22宁波债21】，交易对手【杭州银行股份有限公司】",Status="1",MessageType="催券"},
                new WarnMessage{ Title="证券【R001 1日质押式回购】，交易对手【TCL集团财务有限公司】",Status="2",MessageType="催款" },
                new WarnMessage{ Title="发行人【武汉当代科技产业集团股份有限公司】，主体评级从【AA+】调整为【AA-】",Status="3",MessageType="主体评级变动"},
                new WarnMessage{ Title="证券【102200472.IB, 22汗当科MTN002】债项评级从【AA+】调整为【AA-】",Status="3",MessageType="债项评级变动" },
                new WarnMessage{ Title="证券【080209.IB, 08国开09】，【7月26日】债券兑息",Status="3",MessageType="兑息" },
                new WarnMessage{ Title="证券【102259069.IB 22阳光成MTN011】，【7月28日】债回售",Status="3",MessageType="行权信息" },
                new WarnMessage{ Title="组合【FC001 信用-银行间公募债组合】，【上交所 R001】【7月27日】逆回购到期",Status="3",MessageType="回购到期" },
            };
            // A plain List<T> raises no collection-changed notifications, so items added to it
            // after this assignment are not pushed to the list box.
            listboxMessage.ItemsSource = warnMessages;
            #endregion
        }
    }

    /// <summary>
    /// Data holder for one reminder row; it raises no property-change events, so values changed
    /// after binding are not pushed to the UI by this class.
    /// </summary>
    public class WarnMessage
    {
        /// <summary>
        /// The backing stores are private auto-properties rather than fields; they behave as simple
        /// storage.
        /// </summary>
        private string _title
        { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                // String inequality compares by value and handles null, so the check only skips
                // assigning an identical value.
                if (_title != value)
                {
                    _title = value;
                }
            }
        }
        private string _status
        { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                }
            }
        }
        private string _messageType { get; set; }
        /// <summary>
        /// 信息类型
        /// </summary>
        public string MessageType
        {
            get { return _messageType; }
            set
            {
                if (_messageType != value)
                {
                    _messageType = value;
                }
            }
        }
    }
}
