/*
 * Code-behind for a control that shows a list of DragFileInfo entries with a total count; after
 * loading its XAML, it sets a new view model holding both as its DataContext.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// MultiFileUploaderErrorList.xaml 的交互逻辑
    /// </summary>
    public partial class MultiFileUploaderErrorList : UserControl
    {
        public MultiFileUploaderErrorList(List<MultiFileDragger.DragFileInfo> errorList, int total)
        {
            InitializeComponent();
            DataContext =  new MultiFileUploaderErrorListViewModel(errorList, total);
        }
    }
}
