/*
 * Hosts the credit lending order form and remembers, per menu, whether its extend and accessory
 * sections were left expanded. InitDataContext must run after construction: it applies the
 * template, stores the data context and menu id, builds the view model for new orders, and wires a
 * remark search provider into a nested template part. It then loads both expander flags from the
 * user's local table. Setting those dependency properties fires static change callbacks that write
 * the new value back to the same table. Because the callbacks are static, they read the context
 * and menu id from static fields, so the most recent InitDataContext call decides where any
 * instance's changes are stored.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 信用融资下单
    /// </summary>
    public class CompCreateCreditLendingOrder : UserControl
    {
        /// <summary>
        /// Static so the static change callbacks, which get no instance, can reach the local data
        /// service; each InitDataContext call replaces it for every instance.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;

        /// <summary>
        /// 日志消息通道
        /// </summary>
        private ILoggerContext _loggerContext;

        /// <summary>
        /// 菜单Id，接收外部传参
        /// </summary>
        public static int? _menuId;

        /// <summary>
        /// Used as the ParamName key of the extend section's row in the expander status table.
        /// </summary>
        private static readonly string _extend = "Extend";

        /// <summary>
        /// Used as the ParamName key of the accessory section's row in the expander status table.
        /// </summary>
        private static readonly string _accessory = "Accessory";

        public static readonly DependencyProperty IsButtonVisibileProperty = DependencyProperty.Register(
            nameof(IsButtonVisibile),
            typeof(Visibility),
            typeof(CompCreateCreditLendingOrder),
            new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 所有控件是否可写
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsAllControlsReadOnly),
            typeof(bool),
            typeof(CompCreateCreditLendingOrder),
            new PropertyMetadata(false));

        /// <summary>
        /// 所有控件是否可用
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty = DependencyProperty.Register(
            nameof(IsAllControlsEnable),
            typeof(bool),
            typeof(CompCreateCreditLendingOrder),
            new PropertyMetadata(true));

        /// <summary>
        /// Holds the view model that also becomes DataContext; only InitDataContext assigns it, and
        /// only for BusinessType.Create.
        /// </summary>
        public ICompCreateCreaditLendingOrderOutFunction ICompCreateOrderOutFunction { get; private set; }

        /// <summary>
        /// 扩展单/融资计划选择器和备注搜索成功数据对象
        /// </summary>
        public RemarkSearchBoxProvider RemarkProvider { get; private set; }

        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            nameof(CancelCommand),
            typeof(ICommand),
            typeof(CompCreateCreditLendingOrder),
            new PropertyMetadata(null));

        /// <summary>
        /// 是否展开扩展单
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty = DependencyProperty.Register(
            nameof(IsExtendExpanded),
            typeof(bool),
            typeof(CompCreateCreditLendingOrder),
            new PropertyMetadata(
                false,
                IsExtendExpandedChanged
            )
        );

        /// <summary>
        /// 是否展开附属单
        /// </summary>
        public static readonly DependencyProperty IsAccessoryExpandedProperty = DependencyProperty.Register(
            nameof(IsAccessoryExpanded),
            typeof(bool),
            typeof(CompCreateCreditLendingOrder),
            new PropertyMetadata(
                false,
                IsAccessoryExpandedChanged
            )
        );

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }
        /// <summary>
        /// Points the default style key at this type, so the control takes its template from a
        /// style keyed to CompCreateCreditLendingOrder.
        /// </summary>
        static CompCreateCreditLendingOrder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateCreditLendingOrder), new FrameworkPropertyMetadata(typeof(CompCreateCreditLendingOrder)));
        }

        /// <summary>
        /// Does no setup; InitDataContext must be called before the data context or persisted
        /// expander state exist.
        /// </summary>
        public CompCreateCreditLendingOrder()
        {
        }

        public void InitDataContext(
            IDataCenterContext dataCenterContext,
            ILoggerContext loggerContext,
            CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
        {
            // Builds the template first, so the named parts looked up below exist when FindName
            // runs.
            ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _menuId = compCreateOrModifyOrderParameter.MenuId;
            // Only a new order creates a view model. For any other type, DataContext gets
            // whatever ICompCreateOrderOutFunction already held, which is null on first use.
            if (compCreateOrModifyOrderParameter.BusinessType == BusinessType.Create)
            {
                ICompCreateOrderOutFunction = new CompCreateCreaditLendingOrderViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
            }
            DataContext = ICompCreateOrderOutFunction;
            // The as-cast yields null when the part is missing or of another type, and the remark
            // wiring is then skipped.
            var compTradeElements = Template.FindName("PartName_Elements", this) as CompTradeElements;
            if (compTradeElements != null)
            {
                // The nested control's template is applied too, so its PartName_Remark part can be
                // found.
                compTradeElements.ApplyTemplate();
                var remark = compTradeElements.Template.FindName("PartName_Remark", compTradeElements) as ZalrirenLabelRemarkSearchBox;
                if (remark != null)
                {
                    RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, compCreateOrModifyOrderParameter.MenuId);
                    remark.SourceProvider = RemarkProvider;
                }
            }
            // SetValue raises the change callback only when the loaded value differs from the
            // current one; for example, a stored "True" against the default false fires the
            // callback, which writes "True" back to the same row, while a stored or absent false
            // fires nothing.
            SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
        }

        /// <summary>
        /// 获取本地数据库中展开式窗体展开状态
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            // With no menu id or no context there is no row key, so the section counts as
            // collapsed.
            if (!_menuId.HasValue || _dataCenterContext == null)
            {
                return false;
            }
            bool paramValue = false;
            // Matches on both menu id and parameter name; if several rows match, the first one
            // decides.
            var expanderStatus = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();

            if (expanderStatus != null)
            {
                // Values are written with bool.ToString, so they read back as "True" or "False";
                // Convert.ToBoolean throws on other text and returns false for a null string.
                paramValue = Convert.ToBoolean(expanderStatus.ParamValue);
            }
            return paramValue;
        }

        /// <summary>
        /// 插入或更新展开式窗体展开状态到本地数据库中
        /// </summary>
        /// <param name="expanderStatus"></param>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            // Nothing is stored without a menu id or context, and false is returned.
            if (!_menuId.HasValue || _dataCenterContext == null)
            {
                return false;
            }
            var expanderStatusTable = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();

            var result = 0;

            // The first change for a menu and section inserts a row; later changes update that
            // row.
            if (expanderStatusTable == null)
            {
                result = _dataCenterContext.AppUserLocalDataService.InsertTable(new ExpanderStatusTable
                {
                    MenuId = _menuId.Value,
                    ParamName = paramName,
                    ParamValue = expanderStatus.ToString(),
                    UpdateTime = DateTime.Now,
                    Remark = ""
                });

                // Success means the insert reported at least one affected row.
                return result > 0;
            }
            // Only ParamValue is changed here; UpdateTime is set on insert alone.
            expanderStatusTable.ParamValue = expanderStatus.ToString();

            result = _dataCenterContext.AppUserLocalDataService.UpdateTable(expanderStatusTable);

            return result > 0;
        }

        public bool IsAllControlsEnable
        {
            get
            {
                return (bool)GetValue(IsAllControlsEnableProperty);
            }
            set
            {
                SetValue(IsAllControlsEnableProperty, value);
            }
        }
        public bool IsAllControlsReadOnly
        {
            get
            {
                return (bool)GetValue(IsAllControlsReadOnlyProperty);
            }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        public Visibility IsButtonVisibile
        {
            get { return (Visibility)GetValue(IsButtonVisibileProperty); }
            set { SetValue(IsButtonVisibileProperty, value); }
        }

        /// <summary>
        /// 附属单是否展开
        /// </summary>
        public bool IsAccessoryExpanded
        {
            get { return (bool)GetValue(IsAccessoryExpandedProperty); }
            set { SetValue(IsAccessoryExpandedProperty, value); }
        }

        /// <summary>
        /// 扩展单是否展开
        /// </summary>
        public bool IsExtendExpanded
        {
            get { return (bool)GetValue(IsExtendExpandedProperty); }
            set { SetValue(IsExtendExpandedProperty, value); }
        }

        /// <summary>
        /// Ignores the sender and persists the new value under the extend key, using the static
        /// menu id and context.
        /// </summary>
        private static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        /// <summary>
        /// Same as the extend callback, but persists under the accessory key.
        /// </summary>
        private static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }
    }
}
