using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 字段定义: one column of a layout template, with its format (see <see cref="LayoutService" />).
    /// </summary>
    public class FieldDefinition : FieldBase, ITextInfo
    {
        private bool _isTotalSum;
        private bool _isGroupSum;
        private bool _isChecked;

        public FieldDefinition()
        {
        }

        /// <summary>
        /// The column of a field chosen in the field tree.
        /// </summary>
        public FieldDefinition(FieldNode node)
        {
            Header = node.Header;
            FieldName = node.FieldName;
            TextSetting = node.TextSetting;
            CellStyle = node.CellStyle;
        }

        /// <summary>
        /// 总计: the column is summed in the table's total row.
        /// </summary>
        public bool IsTotalSum
        {
            get { return _isTotalSum; }
            set
            {
                _isTotalSum = value;
                OnPropertyChanged("IsTotalSum");
            }
        }

        /// <summary>
        /// 分组合计: the column is summed in each group's row.
        /// </summary>
        public bool IsGroupSum
        {
            get { return _isGroupSum; }
            set
            {
                _isGroupSum = value;
                OnPropertyChanged("IsGroupSum");
            }
        }

        /// <summary>
        /// Selected in the dialog's list of the template's fields.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Copies every property, IsChecked included, into a new instance that shares no change
        /// listeners with this one.
        /// </summary>
        public FieldDefinition Clone()
        {
            return new FieldDefinition
            {
                Header = Header,
                FieldName = FieldName,
                IsTotalSum = IsTotalSum,
                IsGroupSum = IsGroupSum,
                TextSetting = TextSetting,
                CellStyle = CellStyle,
                IsChecked = IsChecked
            };
        }

        /// <summary>
        /// Callers holding only ITextInfo get the same full copy.
        /// </summary>
        ITextInfo ITextInfo.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Fields are the same column when their field names are equal; fields without one (the
        /// tree's search entries) when their headers are.
        /// </summary>
        public class Comparer : IEqualityComparer<FieldDefinition>
        {
            public bool Equals(FieldDefinition x, FieldDefinition y)
            {
                // Two fields with neither a field name nor a header are equal.
                return Key(x) == Key(y);
            }

            public int GetHashCode(FieldDefinition obj)
            {
                // A null key hashes to 0, consistent with Equals treating two null keys as equal.
                return Key(obj)?.GetHashCode() ?? 0;
            }

            private static string Key(FieldDefinition field)
            {
                // Only a null FieldName falls back to Header, and names and headers share one key
                // space: a field named "X" equals a nameless field headed "X".
                return field.FieldName ?? field.Header;
            }
        }
    }
}
