/*
 * Templated order panel for pledge-style repo trades. InitDataContext applies the control template
 * and finds the bonds panel inside it. It then builds one of four view models, chosen by the
 * business type, and makes that view model the DataContext. It also attaches a remark search
 * provider if the template has a remark box. Two expander states are kept per menu id in the
 * user's local data table: they are read once during initialization and written back by static
 * change callbacks whenever either expander's property changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式回购下单面板
    /// </summary>
    public class CompCreatePledgeRepoOrder : UserControl
    {
        /// <summary>
        /// Static, so the change callbacks below can reach it; every instance shares it, and the
        /// value comes from the most recent InitDataContext call.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        /// <summary>
        /// Static and shared like the data context, so expander rows are read and written under the
        /// menu id from the most recent InitDataContext call on any instance.
        /// </summary>
        public static int? _menuId;
        /// <summary>
        /// ParamName values that tell the two expander rows for one menu id apart.
        /// </summary>
        private static string _extend = "Extend";
        private static string _accessory = "Accessory";
        /// <summary>
        /// Holds whichever view model the switch in InitDataContext picked, and is also used as the
        /// DataContext.
        /// </summary>
        public ICompCreatePledgeRepoOrderOutFunction ICompCreateOrderOutFunction { get; private set; }
        public RemarkSearchBoxProvider RemarkProvider { get; private set; }

        /// <summary>
        /// Needs the template to contain the named parts; any part that is missing or of another
        /// type comes back as null from the as-cast.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter para)
        {
            // Builds the visual tree from the template now, so Template.FindName can find the
            // named parts before the control is shown.
            ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _menuId = para.MenuId;
            // Passed to the view model as-is; it is null if the template has no matching part.
            var compPledgedBonds = Template.FindName("PartName_PledgeRepo", this) as PledgedBondsPanel;
            // A business type outside these four cases leaves ICompCreateOrderOutFunction
            // unchanged, which is null on the first call.
            switch (para.BusinessType)
            {
                case BusinessType.Create:
                    ICompCreateOrderOutFunction = new CompCreatePledgeRepoOrderViewModel(this, compPledgedBonds, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.ModifyOrder:
                    ICompCreateOrderOutFunction = new CompModifyPledgeRepoOrderViewModel(this, compPledgedBonds, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.ModifyDraft:
                    ICompCreateOrderOutFunction = new CompModifyPledgeRepoDraftViewModel(this, compPledgedBonds, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.Approve:
                    ICompCreateOrderOutFunction = new CompApprovePledgeRepoOrderViewModel(this, compPledgedBonds, dataCenterContext, loggerContext, para);
                    break;
            }

            // The assignment comes after the switch, so bindings in the template resolve against
            // the chosen view model.
            DataContext = ICompCreateOrderOutFunction;

            var element = Template.FindName("PartName_Elements", this) as CompPledgeRepoTradeElements;
            if (element != null)
            {
                // The trade elements control is itself templated, so it is built here before its
                // remark box is looked up.
                element.ApplyTemplate();
                var remarkSearch = element.Template.FindName("PartName_Remark", element) as ZalrirenLabelRemarkSearchBox;
                if (remarkSearch != null)
                {
                    RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, para.MenuId);
                    remarkSearch.SourceProvider = RemarkProvider;
                }
            }

            // Sets the restored states. A stored true differs from the default false, so it fires
            // the change callback, which updates the same row again; a stored false fires nothing.
            SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
        }

        /// <summary>
        /// Returns false when no menu id or data context is set, or when no row matches this menu
        /// id and name.
        /// </summary>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            if (_menuId == null || _dataCenterContext == null)
                return false;
            // Only the first matching row is used if there are several.
            var localDataSql = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName);
            var data = localDataSql.FirstOrDefault();
            // Convert.ToBoolean parses the text case-insensitively: for example "True" gives true.
            // Text that is not a boolean throws FormatException.
            return data != null && Convert.ToBoolean(data.ParamValue);
        }

        /// <summary>
        /// Static because the dependency property callbacks are static. Returns true only when the
        /// insert or update reports at least one row affected.
        /// </summary>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            if (_menuId == null || _dataCenterContext == null)
                return false;
            var localDataSql = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName);
            var data = localDataSql.FirstOrDefault();
            int rowCount = 0;
            // The first change for a menu id and name inserts a row; every later change updates
            // that row's ParamValue.
            if (data == null)
            {
                rowCount = _dataCenterContext.AppUserLocalDataService.InsertTable(new ExpanderStatusTable()
                {
                    MenuId = _menuId.Value,
                    ParamName = paramName,
                    ParamValue = expanderStatus.ToString(),
                    UpdateTime = DateTime.Now,
                    Remark = "",
                });
                return rowCount > 0;
            }
            // Only ParamValue changes on update; UpdateTime keeps the value it was given at
            // insert.
            data.ParamValue = expanderStatus.ToString();
            rowCount = _dataCenterContext.AppUserLocalDataService.UpdateTable(data);
            return rowCount > 0;
        }
        /// <summary>
        /// 按钮是否可见
        /// </summary>
        public Visibility IsButtonVisibile
        {
            // Default Visible; tied to the dependency property below.
            get { return (Visibility)GetValue(IsButtonVisibileProperty); }
            set { SetValue(IsButtonVisibileProperty, value); }
        }

        public static readonly DependencyProperty IsButtonVisibileProperty =
            DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(CompCreatePledgeRepoOrder), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 面板只读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            // Default false, so the panel starts editable.
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty IsAllControlsReadOnlyProperty = DependencyProperty.Register(
            "IsAllControlsReadOnly", typeof(bool), typeof(CompCreatePledgeRepoOrder), new PropertyMetadata(false));

        /// <summary>
        /// 面板可用
        /// </summary>
        public bool IsAllControlsEnable
        {
            // Default true, so the panel starts enabled.
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }

        public static readonly DependencyProperty IsAllControlsEnableProperty = DependencyProperty.Register(
            "IsAllControlsEnable", typeof(bool), typeof(CompCreatePledgeRepoOrder), new PropertyMetadata(true));


        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            // Default null, so no cancel action exists until one is assigned.
            get => (ICommand)GetValue(CancelCommandProperty);
            set => SetValue(CancelCommandProperty, value);
        }

        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(CompCreatePledgeRepoOrder), new PropertyMetadata(null));


        /// <summary>
        /// Makes WPF look up the default style keyed by this type, which supplies the template
        /// whose named parts InitDataContext searches.
        /// </summary>
        static CompCreatePledgeRepoOrder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreatePledgeRepoOrder), new FrameworkPropertyMetadata(typeof(CompCreatePledgeRepoOrder)));
        }


        public static readonly DependencyProperty IsExtendExpandedProperty = DependencyProperty.Register(
            "IsExtendExpanded", typeof(bool), typeof(CompCreatePledgeRepoOrder), new PropertyMetadata(false, IsExtendExpandedChanged));
        
        public static readonly DependencyProperty IsAccessoryExpandedProperty = DependencyProperty.Register(
            "IsAccessoryExpanded", typeof(bool), typeof(CompCreatePledgeRepoOrder), new PropertyMetadata(false, IsAccessoryExpandedChanged));

        public bool IsAccessoryExpanded
        {
            get { return (bool)GetValue(IsAccessoryExpandedProperty); }
            set { SetValue(IsAccessoryExpandedProperty, value); }
        }

        public bool IsExtendExpanded
        {
            get { return (bool)GetValue(IsExtendExpandedProperty); }
            set { SetValue(IsExtendExpandedProperty, value); }
        }
      
        /// <summary>
        /// WPF calls this only when the effective value actually changes. The call saves the new
        /// state under the shared menu id and ignores the sender d.
        /// </summary>
        private static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        /// <summary>
        /// Same as the extend callback, but stored under the Accessory name.
        /// </summary>
        private static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }

    }
}
