/*
 * Hosts the exchange agreed-repo order form: InitDataContext builds a
 * CompCreateExchangeAgreeRepoViewModel as the DataContext, wires a remark search provider into a
 * nested template part, and restores two section expander states. Those states live in
 * ExpanderStatusTable rows in the user's local data store, keyed by menu id and a section name.
 * The data center context and menu id are static, so every instance shares them. InitDataContext
 * must run before states can be read or saved; until then reads give false and writes are skipped.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompCreateExchangeAgreeRepo.xaml 的交互逻辑
    /// </summary>
    public partial class CompCreateExchangeAgreeRepo : UserControl
    {
        /// <summary>
        /// Static because the dependency property change callbacks are static and have no instance
        /// to read it from; each InitDataContext call overwrites it.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;

        private ILoggerContext _loggerContext;

        /// <summary>
        /// 模块赋值唯一的MenuId
        /// </summary>
        public static int? _menuId;

        /// <summary>
        /// Used as the ParamName key of the stored row for the extend section.
        /// </summary>
        private static string _extend = "Extend";

        /// <summary>
        /// Used as the ParamName key of the stored row for the accessory section.
        /// </summary>
        private static string _accessory = "Accessory";

        /// <summary>
        /// 对外接口--业务数据窗口使用的下单参数对象
        /// </summary>
        public ICompCreateOrderOutFunction ICompCreateOrderOutFunction
        {
            get; private set;
        }

        /// <summary>
        /// 对外公开, 新增备注条目备用接口
        /// </summary>
        public RemarkSearchBoxProvider RemarkProvider { get; private set; }

        /// <summary>
        /// Makes WPF use the default style keyed by this type, so the named template parts looked
        /// up below must come from that style.
        /// </summary>
        static CompCreateExchangeAgreeRepo()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateExchangeAgreeRepo),
                new FrameworkPropertyMetadata(typeof(CompCreateExchangeAgreeRepo)));
        }

        /// <summary>
        /// 业务类型为修改草稿单时,只需要设置业务类型及订单号码等信息,其他字段不用设置.
        /// </summary>
        /// <param name="dataCenterContext"></param>
        /// <param name="loggerContext"></param>
        /// <param name="compCreateOrModifyOrderParameter"></param>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
        {
            //强制触发模版更新
            ApplyTemplate();

            // Stored before anything else, since the expander read and the change callbacks depend
            // on these static fields.
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _menuId = compCreateOrModifyOrderParameter.MenuId;

            // Every branch builds the same view model; the business type is still carried to it
            // inside the parameter object.
            switch (compCreateOrModifyOrderParameter.BusinessType)
            {
                case BusinessType.Create:
                    ICompCreateOrderOutFunction = new CompCreateExchangeAgreeRepoViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;

                case BusinessType.ModifyOrder:
                    ICompCreateOrderOutFunction = new CompCreateExchangeAgreeRepoViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;

                case BusinessType.ModifyDraft:
                    ICompCreateOrderOutFunction = new CompCreateExchangeAgreeRepoViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;

                case BusinessType.Approve:
                    ICompCreateOrderOutFunction = new CompCreateExchangeAgreeRepoViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;

                default:
                    ICompCreateOrderOutFunction = new CompCreateExchangeAgreeRepoViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;
            }
            DataContext = ICompCreateOrderOutFunction;

            // Null when the template has no such part or it is not a CompTradeElements; then no
            // remark provider is created and RemarkProvider is left as it was.
            var tradeElementElements = Template.FindName(Part_Elements, this) as CompTradeElements;
            if (tradeElementElements != null)
            {
                //强制触发模版更新
                tradeElementElements.ApplyTemplate();
                // The remark box sits in the child's own template, which is why the child's
                // ApplyTemplate is forced first.
                var labelRemarkSearchBox = tradeElementElements.Template.FindName(Part_Remark, tradeElementElements) as ZalrirenLabelRemarkSearchBox;
                if (labelRemarkSearchBox != null)
                {
                    RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, compCreateOrModifyOrderParameter.MenuId);
                    labelRemarkSearchBox.SourceProvider = RemarkProvider;
                }
            }

            //本地化展开收起状态 Start
            SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            // SetValue raises the change callback only when the value differs; e.g. stored "True"
            // against the default false fires the callback, which writes True back to the existing
            // row.
            SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
            //本地化展开收起状态 End
        }

        /// <summary>
        /// 本地化展开收起状态
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            // With no menu id or before InitDataContext, sections report collapsed.
            if (_menuId == null || _dataCenterContext == null)
            {
                return false;
            }
            // Takes the first row matching menu id and section name; the stored string is the
            // bool.ToString form written by the upsert below, and a missing row means collapsed.
            var expanderStatus = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            return expanderStatus != null && Convert.ToBoolean(expanderStatus.ParamValue);
        }

        /// <summary>
        /// Inserts or updates one row per menu id and section; returns true when the data service
        /// reports at least one affected row, false when not initialised.
        /// </summary>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            if (_menuId == null || _dataCenterContext == null)
            {
                return false;
            }
            var table = _dataCenterContext.AppUserLocalDataService
                .QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            int effectedNumber = 0;
            if (table == null)
            {
                // First save for this menu id and section creates the row.
                ExpanderStatusTable expanderStatusTable = new ExpanderStatusTable()
                {
                    MenuId = _menuId.Value,
                    ParamName = paramName,
                    ParamValue = expanderStatus.ToString(),
                    UpdateTime = DateTime.Now,
                    Remark = ""
                };
                effectedNumber = _dataCenterContext.AppUserLocalDataService.InsertTable(expanderStatusTable);
                return effectedNumber > 0;
            }
            else
            {
                // Only ParamValue changes on update; UpdateTime keeps the value set at insertion.
                table.ParamValue = expanderStatus.ToString();
                effectedNumber = _dataCenterContext.AppUserLocalDataService.UpdateTable(table);
                return effectedNumber > 0;
            }
        }

        /// <summary>
        ///  拓展信息是否展开
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty =
            DependencyProperty.Register("IsExtendExpanded", typeof(bool), typeof(CompCreateExchangeAgreeRepo), new PropertyMetadata(false, IsExtendExpandedChanged));

        /// <summary>
        ///  附件是否展开
        /// </summary>
        public static readonly DependencyProperty IsAccessoryExpandedProperty =
            DependencyProperty.Register("IsAccessoryExpanded", typeof(bool), typeof(CompCreateExchangeAgreeRepo), new PropertyMetadata(false, IsAccessoryExpandedChanged));

        /// <summary>
        /// Bindings set the dependency property directly, bypassing this setter, which is why
        /// saving lives in the change callback.
        /// </summary>
        public bool IsExtendExpanded
        {
            get { return (bool)GetValue(IsExtendExpandedProperty); }
            set { SetValue(IsExtendExpandedProperty, value); }
        }

        public bool IsAccessoryExpanded
        {
            get { return (bool)GetValue(IsAccessoryExpandedProperty); }
            set { SetValue(IsAccessoryExpandedProperty, value); }
        }

        /// <summary>
        /// Every change of a section is saved under the menu id of the last form initialised.
        /// </summary>
        private static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        /// <summary>
        /// Same as the extend callback, but saves under the accessory section key.
        /// </summary>
        private static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }
    }

    /// <summary>
    /// 模板名称
    /// </summary>
    public partial class CompCreateExchangeAgreeRepo
    {
        /// <summary>
        /// 交易要素控件 
        /// </summary>
        private const string Part_Elements = "PartName_Elements";

        /// <summary>
        /// 备注说明 
        /// </summary>
        private const string Part_Remark = "PartName_Remark";
    }
}
