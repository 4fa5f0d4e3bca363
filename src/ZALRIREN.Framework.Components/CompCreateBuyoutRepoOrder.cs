/*
 * A WPF control that hosts the buyout repo order form. InitDataContext wires it to a data center
 * and logger, builds the view model for the Create business type and makes it the DataContext. It
 * then reaches into its template to give the remark search box a provider and to initialise the
 * bond panel. Two expander states, extension info and attachments, are read from per-user local
 * data keyed by menu id and parameter name, and later changes to either are written back through
 * static change callbacks. Because those callbacks are static, the data center and menu id they
 * use sit in static fields, so InitDataContext must run before expander changes can be saved, and
 * its most recent call sets them for every instance.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompCreateBuyoutRepoOrder : Control
    {
        /// <summary>
        /// Static so the static expander callbacks can reach it; each InitDataContext call
        /// overwrites it for all instances of the control.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        /// <summary>
        /// Menu id that keys the stored expander rows; while it is null, reads return false and
        /// writes are skipped.
        /// </summary>
        public static int? _menuId;
        /// <summary>
        /// Parameter names under which the two expander states are stored; together with the menu
        /// id each one picks a row.
        /// </summary>
        private static string _extend = "Extend";
        private static string _accessory = "Accessory";
        /// <summary>
        /// 创建并登记买断式回购（正回购）对象
        /// </summary>
        public ICompCreateBuyoutRepoOrderOutFunction ICompCreateBuyoutRepoOrderOutFunction { get; private set; } = null;

        /// <summary>
        /// 备注备投框Provider
        /// </summary>
        public RemarkSearchBoxProvider RemarkProvider { get; private set; } = null;

        /// <summary>
        /// 按钮
        /// </summary>
        public static readonly DependencyProperty IsButtonVisibileProperty
          = DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(CompCreateBuyoutRepoOrder), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 控件是否只读
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty
            = DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompCreateBuyoutRepoOrder), new PropertyMetadata(false));

        /// <summary>
        /// 控件是否可用
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty
            = DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompCreateBuyoutRepoOrder), new PropertyMetadata(true));

        /// <summary>
        /// 取消命令绑定
        /// </summary>
        public static readonly DependencyProperty CancelCommandProperty =
             DependencyProperty.Register("CancelCommand", typeof(System.Windows.Input.ICommand), typeof(CompCreateBuyoutRepoOrder), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        ///  拓展信息是否展开
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty =
           DependencyProperty.Register("IsExtendExpanded", typeof(bool), typeof(CompCreateBuyoutRepoOrder), new PropertyMetadata(false, IsExtendExpandedChanged));

        /// <summary>
        ///  附件是否展开
        /// </summary>
        public static readonly DependencyProperty IsAccessoryExpandedProperty =
           DependencyProperty.Register("IsAccessoryExpanded", typeof(bool), typeof(CompCreateBuyoutRepoOrder), new PropertyMetadata(false, IsAccessoryExpandedChanged));
        /// <summary>
        /// 初始化
        /// </summary>
        static CompCreateBuyoutRepoOrder()
        {
            // Makes WPF look up the default style, and so the template with the PartName_ parts,
            // by this type rather than by Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateBuyoutRepoOrder), new FrameworkPropertyMetadata(typeof(CompCreateBuyoutRepoOrder)));
        }

        public CompCreateBuyoutRepoOrder()
        {
        }

        /// <summary>
        /// 参数初始化
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext,
                                    ILoggerContext loggerContext,
                                    CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
        {
            // The template must be applied before Template.FindName below, otherwise the named
            // parts cannot be found.
            ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _menuId = compCreateOrModifyOrderParameter.MenuId;
            //根据传入的业务类型生成控件ViewModel
            switch (compCreateOrModifyOrderParameter.BusinessType)
            {
                // Only the Create type builds a view model; for the other types the property keeps
                // its previous value, which is null on a first call, and that value becomes the
                // DataContext.
                case BusinessType.Create:
                    this.ICompCreateBuyoutRepoOrderOutFunction = new CompCreateBuyoutRepoOrderViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;
                case BusinessType.ModifyOrder:
                    break;
                case BusinessType.ModifyDraft:
                    break;
                case BusinessType.SupplementOrder:
                    break;
                default:
                    break;
            }
            //数据源赋值
            this.DataContext = this.ICompCreateBuyoutRepoOrderOutFunction;
            //获取控件
            var Elements = Template.FindName("PartName_Elements", this) as CompBuyoutRepoTradeElements;
            // The as-cast yields null when the part is missing or of another type, so each part
            // lookup is guarded and simply skipped in that case.
            if (Elements != null)
            {
                // The nested control's template has to be applied before its own Template.FindName
                // can locate the remark box.
                Elements.ApplyTemplate();
                //备注控件搜索功能是不需要绑定的，操作的时候也是选中之后复制值的操作，故需要进入页面之后就赋值
                var RemarkBox = Elements.Template.FindName("PartName_Remark", Elements) as ZalrirenLabelRemarkSearchBox;
                if (RemarkBox != null)
                {
                    // The provider gets the same menu id that keys the stored expander states.
                    RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, compCreateOrModifyOrderParameter.MenuId);
                    RemarkBox.SourceProvider = RemarkProvider;
                }
            }

            var BuyoutRepoPanel = Template.FindName("PartName_BuyoutRepo", this) as PledgedBondsPanel;
            if (BuyoutRepoPanel != null)
            {
                // The bond panel receives the same contexts but no order parameter.
                BuyoutRepoPanel.InitDataContext(dataCenterContext, loggerContext, null);
            }

            // Restores the stored states after the contexts are in place. A change callback fires
            // only when the value differs: a stored "True" moves the property from false to true
            // and the callback writes True back to the same row, while a missing row gives false,
            // no change and no write.
            this.SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            this.SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
        }
        /// <summary>
        /// 获取本地数据Expander控件的值
        /// </summary>
        /// <returns></returns>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            // Without a menu id or data center there is nothing to look up, so the expander
            // defaults to collapsed.
            if (_menuId == null || _dataCenterContext == null)
            {
                return false;
            }
            var queryInfo = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            // Values are written with bool.ToString(), i.e. "True" or "False", which
            // Convert.ToBoolean parses back; a missing row counts as collapsed.
            return queryInfo != null && System.Convert.ToBoolean(queryInfo.ParamValue);
        }
        /// <summary>
        /// 没有就插入新数据；有就更新对应的数据
        /// </summary>
        /// <param name="expanderStatus">是否展开</param>
        /// <param name="paramName">数据字典名称</param>
        /// <returns></returns>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            // Same guard as the read: before InitDataContext nothing is stored and false is
            // returned.
            if (_menuId == null || _dataCenterContext == null)
            {
                return false;
            }
            // One row per menu id and parameter name is expected; if several match, FirstOrDefault
            // takes the first.
            var queryRow = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            int flag = 0;
            // No row yet, so a new one is inserted holding the state as text, with the current
            // time and an empty remark.
            if (queryRow == null)
            {
                var model = new ExpanderStatusTable()
                {
                    MenuId = _menuId.Value,
                    ParamName = paramName,
                    ParamValue = expanderStatus.ToString(),
                    UpdateTime = System.DateTime.Now,
                    Remark = ""
                };
                flag = _dataCenterContext.AppUserLocalDataService.InsertTable<ExpanderStatusTable>(model);
                // Success means the service reported at least one affected row.
                return flag > 0;
            }
            // For an existing row only the value is replaced before the update.
            queryRow.ParamValue = expanderStatus.ToString();
            flag = _dataCenterContext.AppUserLocalDataService.UpdateTable(queryRow);
            return flag > 0;
        }
        /// <summary>
        /// 所有控件是否启用
        /// </summary>
        public bool IsAllControlsEnable
        {
            // Plain wrapper over the dependency property; the default is true, so controls start
            // enabled.
            get
            {
                return (bool)GetValue(IsAllControlsEnableProperty);
            }

            set
            {
                SetValue(IsAllControlsEnableProperty, value);
            }
        }

        /// <summary>
        /// 所有控件是否只读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            // Defaults to false, so controls start editable.
            get
            {
                return (bool)GetValue(IsAllControlsReadOnlyProperty);
            }

            set
            {
                SetValue(IsAllControlsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// 按钮显示
        /// </summary>
        public Visibility IsButtonVisibile
        {
            // Defaults to Visible.
            get
            {
                return (Visibility)GetValue(IsButtonVisibileProperty);
            }

            set
            {
                SetValue(IsButtonVisibileProperty, value);
            }
        }

        /// <summary>
        /// 附件是否展开
        /// </summary>
        public bool IsAccessoryExpanded
        {
            get
            {
                return (bool)GetValue(IsAccessoryExpandedProperty);
            }

            set
            {
                SetValue(IsAccessoryExpandedProperty, value);
            }
        }
        /// <summary>
        /// 拓展信息是否展开
        /// </summary>
        public bool IsExtendExpanded
        {
            get
            {
                return (bool)GetValue(IsExtendExpandedProperty);
            }

            set
            {
                SetValue(IsExtendExpandedProperty, value);
            }
        }

        /// <summary>
        /// Persists the new extension-expander state. The sender is ignored because the target row
        /// comes from the static menu id, not from the instance, and the result of the save is
        /// discarded.
        /// </summary>
        private static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        /// <summary>
        /// Works like the extension callback, but stores under the attachment parameter name.
        /// </summary>
        private static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }
        /// <summary>
        /// 取消命令
        /// </summary>
        public System.Windows.Input.ICommand CancelCommand
        {
            // Registered without a default, so this is null until bound or set.
            get
            {
                return (System.Windows.Input.ICommand)GetValue(CancelCommandProperty);
            }

            set
            {
                SetValue(CancelCommandProperty, value);
            }
        }
    }
}
