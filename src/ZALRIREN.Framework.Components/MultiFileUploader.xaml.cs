/*
 * Fills in the drag-and-drop base class's hooks using standard message boxes. The prompts that ask
 * for confirmation set the event argument's Handled flag to true when the user picks anything
 * other than OK. Upload filters out invalid files, asks for confirmation and then lists the
 * remaining files. Invalid-file checks leave only two reasons unhandled.
 */
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// MultiFileUploader.xaml 的交互逻辑
    /// </summary>
    public partial class MultiFileUploader : MultiFileDragger
    {
        public MultiFileUploader()
        {
            InitializeComponent();
        }

        protected override void OnFileCollectionFull(MultiFileCollectionFullEventArgs e)
        {
            // Closing the box counts as Cancel, so it also sets Handled true.
            e.Handled = MessageBox.Show(string.Format("最多支持{0}个文件，是否覆盖之前的文件？", e.AllowMaxFileCount), "上传文件", MessageBoxButton.OKCancel) != MessageBoxResult.OK;
            //true 不需要覆盖, false需要覆盖现有文件
            e.IsOverride = !e.Handled;
        }

        protected override void OnUpload(MultiFileUploadEventArgs e)
        {
            // Filtering happens before the prompt, so the list shown below holds only files not
            // flagged Invalid, whichever button the user picks.
            e.UploadFileList = e.UploadFileList.FindAll(file => !file.Invalid);
            e.Handled = MessageBox.Show("是否只上传校验通过的文件？", "上传文件", MessageBoxButton.OKCancel) != MessageBoxResult.OK;

            StringBuilder builder = new StringBuilder();
            e.UploadFileList.ForEach(file => builder.Append(file.ToString() + "\n"));

            MessageBox.Show(builder.ToString());
        }

        protected override void OnFileOverride(MultiFileOverrideEventArgs e)
        {
            e.Handled = MessageBox.Show("是否要覆盖现有文件？", "覆盖文件", MessageBoxButton.OKCancel) != MessageBoxResult.OK;
        }

        /// <summary>
        /// 文件校验未通过
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFileCheckInvalid(MultiFileInvalidEventArgs e)
        {
            switch (e.InvalidCode)
            {
                // Size and format failures leave Handled false; any other reason code sets it
                // true.
                case MultiFileInvalidReasonEnum.SIZE_TO_LONG:
                case MultiFileInvalidReasonEnum.INVALID_FORMAT:
                    e.Handled = false;
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

        protected override void OnCancel(MultiFileCancelEventArgs e)
        {
            bool ok = MessageBoxResult.OK == MessageBox.Show("是否退出？", "取消", MessageBoxButton.OKCancel);
            e.Handled = !ok;
        }
    }
}
