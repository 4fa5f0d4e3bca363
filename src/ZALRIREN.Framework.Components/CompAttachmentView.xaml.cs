/*
 * Shows an order's attachments and lets the user download or remove each one. Both click handlers
 * take the clicked row's attachment from the sender's DataContext and call services through the
 * shared components context. Removal updates the server first when the order has an id, then
 * assigns a filtered copy of the order's attachment list. IsReadOnly and BondOrder are dependency
 * properties, so they can be set by binding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompAttachmentView.xaml 的交互逻辑
    /// </summary>
    public partial class CompAttachmentView : UserControl
    {
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(CompAttachmentView), new PropertyMetadata(default(bool)));

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty BondOrderProperty = DependencyProperty.Register(nameof(BondOrder), typeof(Framework.Models.BondOrder), typeof(CompAttachmentView), new PropertyMetadata(null));
        public Framework.Models.BondOrder BondOrder
        {
            get { return (Framework.Models.BondOrder)GetValue(BondOrderProperty); }
            set { SetValue(BondOrderProperty, value); }
        }
        public CompAttachmentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the row's file where the user chooses.
        /// </summary>
        private void OnDownloadClick(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is its row item; the cast throws if that item is
            // not an AttachmentRspItem.
            var attachment = (AttachmentRspItem)((FrameworkElement)sender).DataContext;
            var dialog = new SaveFileDialog { FileName = attachment.FileOriginName };
            // ShowDialog returns a nullable bool, so both null and false count as a cancel and
            // nothing is downloaded.
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var req = new DownloadAttachmentReq { file_id = attachment.FileId.ToString() };
            var rsp = ComponentsContextFactory.Inst.GetContext().DataCenterContext.CommonService.DownloadAttachment(req, dialog.FileName);
            // An error_code of "0" means success; any other code shows the service's error_info
            // instead of the saved path.
            ZalrirenMessageBox.Show(rsp.error_code == "0" ? "文件下载完毕，并保存在" + dialog.FileName : "文件下载失败：" + rsp.error_info);
        }

        /// <summary>
        /// Takes the row's file off the order: off the server first when the order is saved there.
        /// </summary>
        private void OnRemoveClick(object sender, RoutedEventArgs e)
        {
            var attachment = (AttachmentRspItem)((FrameworkElement)sender).DataContext;
            // An order without an OrderId has no server copy, so the file is only dropped from the
            // local list.
            if (BondOrder.OrderId != null)
            {
                var req = new RemoveOrderAttachReq
                {
                    OrderId = BondOrder.OrderId,
                    FileIdList = new List<FileIdListItem> { new FileIdListItem { FileId = attachment.FileId } }
                };
                var rsp = ComponentsContextFactory.Inst.GetContext().DataCenterContext.OrderService.RemoveOrderAttach(req);
                if (rsp.error_code != "0")
                {
                    ZalrirenMessageBox.Show("删除附件失败：" + rsp.error_info);
                    // Returning here leaves the local list untouched when the server refuses, so
                    // the two stay in step.
                    return;
                }
            }
            // A new list without the clicked item is assigned rather than the old one being
            // changed in place.
            BondOrder.AttachInfoList = BondOrder.AttachInfoList.Where(item => item != attachment).ToList();
        }
    }
}
