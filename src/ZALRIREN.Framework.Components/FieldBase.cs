using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// What a field of the layout dialog shows and how its column is formatted, both in the field
    /// tree (<see cref="FieldNode" />) and in a template (<see cref="FieldDefinition" />).
    /// </summary>
    public abstract class FieldBase : ModelBase
    {
        private string _header;
        private string _fieldName;
        private string _textSetting;
        private string _cellStyle;

        /// <summary>
        /// 列标题
        /// </summary>
        public string Header
        {
            get { return _header; }
            // Every assignment raises PropertyChanged, even when the value is unchanged; the other
            // setters here behave the same.
            set
            {
                _header = value;
                OnPropertyChanged("Header");
            }
        }

        /// <summary>
        /// 字段名: the data column the table column shows.
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            // When this is null, FieldDefinition.Comparer identifies the field by Header instead.
            set
            {
                _fieldName = value;
                OnPropertyChanged("FieldName");
            }
        }

        /// <summary>
        /// The number format, "N{decimals}Setting".
        /// </summary>
        public string TextSetting
        {
            get { return _textSetting; }
            // Two decimals, for example, give "N2Setting".
            set
            {
                _textSetting = value;
                OnPropertyChanged("TextSetting");
            }
        }

        public string CellStyle
        {
            get { return _cellStyle; }
            set
            {
                _cellStyle = value;
                OnPropertyChanged("CellStyle");
            }
        }
    }
}
