/*
 * View model behind MultiFileUploaderErrorList that exposes the given DragFileInfo list as an
 * observable collection, together with a total count. The constructor copies the list's items into
 * a new ObservableCollection, so later additions or removals in the original list are not
 * reflected. Both setters raise change notifications through the base class's OnPropertyChanged.
 */
using ZALRIREN.Framework.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZALRIREN.Framework.Components
{
    public class MultiFileUploaderErrorListViewModel : ViewModelBase
    {
        private ObservableCollection<MultiFileDragger.DragFileInfo> errorCollection;
        private int totalCount;
        public MultiFileUploaderErrorListViewModel(List<MultiFileDragger.DragFileInfo> errorList,int total)
        {
            ErrorCollection = new ObservableCollection<MultiFileDragger.DragFileInfo>(errorList);
            TotalCount = total;
        }

        public ObservableCollection<MultiFileDragger.DragFileInfo> ErrorCollection { get => errorCollection; set
            {
                errorCollection = value;
                OnPropertyChanged("ErrorCollection");
            } }
        public int TotalCount
        {
            get => totalCount; set
            {
                totalCount = value;
                OnPropertyChanged("TotalCount");
            }
        }
    }
}
