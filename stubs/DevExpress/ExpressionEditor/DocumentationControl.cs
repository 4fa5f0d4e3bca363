// Stand-in for DevExpress' expression documentation panel (DevExpress.Xpf.ExpressionEditor.Native).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.ExpressionEditor.Native
{
    /// <summary>
    /// Lists the fields in categories, each shown with the template FieldsPresenterTemplateSelector
    /// picks, and names the selected item.
    /// </summary>
    public class DocumentationControl : Control, IExpressionDocumentationControl
    {
        public static readonly DependencyProperty CategoriesProperty = DependencyProperty.Register(nameof(Categories), typeof(IEnumerable), typeof(DocumentationControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedOperatorInfoProperty = DependencyProperty.Register(nameof(SelectedOperatorInfo), typeof(ItemInfoBase), typeof(DocumentationControl), new PropertyMetadata(null));

        public static readonly DependencyProperty FieldsPresenterTemplateSelectorProperty = DependencyProperty.Register(nameof(FieldsPresenterTemplateSelector), typeof(DataTemplateSelector), typeof(DocumentationControl), new PropertyMetadata(null));

        private Action<ItemInfoBase> _insertItem;

        static DocumentationControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DocumentationControl), new FrameworkPropertyMetadata(typeof(DocumentationControl)));
        }

        public DocumentationControl()
        {
            ItemMouseDoubleClickCommand = DelegateCommandFactory.Create(() =>
            {
                if (SelectedOperatorInfo != null)
                {
                    _insertItem?.Invoke(SelectedOperatorInfo);
                }
            });
        }

        public IEnumerable Categories
        {
            get { return (IEnumerable)GetValue(CategoriesProperty); }
            set { SetValue(CategoriesProperty, value); }
        }

        public ItemInfoBase SelectedOperatorInfo
        {
            get { return (ItemInfoBase)GetValue(SelectedOperatorInfoProperty); }
            set { SetValue(SelectedOperatorInfoProperty, value); }
        }

        public DataTemplateSelector FieldsPresenterTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(FieldsPresenterTemplateSelectorProperty); }
            set { SetValue(FieldsPresenterTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Inserts the selected item into the expression.
        /// </summary>
        public ICommand ItemMouseDoubleClickCommand { get; }

        public void ShowFields(IList<ColumnInfo> columns, Action<ItemInfoBase> insertItem)
        {
            Categories = new[] { new CategoryNodeEx { ID = 0, Items = columns } };
            _insertItem = insertItem;
        }
    }
}
