using System.Collections.ObjectModel;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 表格布局模板: one named column layout of a detail table (see <see cref="IDetailData" />).
    /// </summary>
    public class TemplateInfo : ModelBase
    {
        private string _templateName;
        private bool _isSystemDefault;
        private int _visibleIndex;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private ObservableCollection<ITextInfo> _textCollection;

        public string TemplateName
        {
            get { return _templateName; }
            // Every set raises PropertyChanged, even when the value is unchanged.
            set
            {
                _templateName = value;
                OnPropertyChanged("TemplateName");
            }
        }

        /// <summary>
        /// The template read from the spreadsheets, that new templates copy.
        /// </summary>
        public bool IsSystemDefault
        {
            get { return _isSystemDefault; }
            set
            {
                _isSystemDefault = value;
                OnPropertyChanged("IsSystemDefault");
            }
        }

        /// <summary>
        /// Position in the dialog's template list.
        /// </summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                _visibleIndex = value;
                OnPropertyChanged("VisibleIndex");
            }
        }

        /// <summary>
        /// The columns, in order (<see cref="FieldDefinition" />s).
        /// </summary>
        public ObservableCollection<ITextInfo> TextCollection
        {
            get { return _textCollection; }
            // Only replacing the collection is announced here. Adding, removing or moving columns
            // is announced by the collection itself.
            set
            {
                _textCollection = value;
                OnPropertyChanged("TextCollection");
            }
        }
    }
}
