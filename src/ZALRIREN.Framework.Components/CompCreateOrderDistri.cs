/*
 * A WPF entry control for distribution orders: InitDataContext creates the view model used as
 * DataContext for new orders, attaches a remark search provider to a templated remark box, and
 * restores two expander states. Those states are kept per menu id in a local user table. They are
 * read at initialisation and written back by static change callbacks whenever IsExtendExpanded or
 * IsAccessoryExpanded changes. The data center and menu id are static, so all instances share
 * them, and the last InitDataContext call decides which menu's rows are used.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新增\修改发行意向书输入（固收线发行业务：含要约发行）
    /// </summary>
    public class CompCreateOrderDistri : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Makes the control take its template from the theme style keyed by this type; the part
        /// lookups in InitDataContext depend on that template.
        /// </summary>
        static CompCreateOrderDistri()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateOrderDistri), new FrameworkPropertyMetadata(typeof(CompCreateOrderDistri)));
        }
        /// <summary>
        /// Shared by all instances and by the static callbacks, and overwritten by each
        /// InitDataContext call.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        /// <summary>
        /// The menu whose expander rows are read and written; while it is null, nothing is read or
        /// saved.
        /// </summary>
        public static int? _menuId = null;
        private static string _extend = "Extend";
        private static string _accessory = "Accessory";

        public CompCreateOrderDistri()
        {
        }

        /// <summary>
        /// Sets the static context and menu id first, because the expander restore at the end of
        /// this method reads them.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderDistriParameter compCreateOrModifyOrderParameter)
        {
            // Builds the template now so that Template.FindName below can find the named parts
            // instead of returning null.
            this.ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _menuId = compCreateOrModifyOrderParameter.MenuId;
            // Only a new distribution gets a view model; for other types ICompCreateOrderOutFunction
            // keeps its earlier value, null on first use.
            if (compCreateOrModifyOrderParameter.BusinessType == BusinessType.Create)
            {
                this.ICompCreateOrderOutFunction = new CompCreateOrderDistriViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
            }
            this.DataContext = this.ICompCreateOrderOutFunction;


            // If either part is missing or of another type, no provider is attached and
            // RemarkProvider keeps its earlier value.
            var part_commontrade = this.Template.FindName("PartName_Elements", this) as CompOrderDistriTradeElements;
            if (part_commontrade != null)
            {
                // The nested control's template must also be applied before its remark part can be
                // found.
                part_commontrade.ApplyTemplate();
                var CtrlRemark = part_commontrade.Template.FindName("PartName_Remark", part_commontrade) as ZalrirenLabelRemarkSearchBox;
                if (CtrlRemark != null)
                {
                    this.RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, compCreateOrModifyOrderParameter.MenuId);
                    CtrlRemark.SourceProvider = this.RemarkProvider;
                }
            }
            // Setting the stored value raises the change callback only when it differs from the
            // current value. For example, a stored True on a fresh control (default False) fires
            // IsExtendExpandedChanged, which writes True back to the same row, while a stored
            // False fires nothing.
            this.SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            this.SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));


        }

        /// <summary>
        /// 获取本地Expander的展开收缩状态
        /// </summary>
        /// <param name="paramName">展开器类型</param>
        /// <returns></returns>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            // Without a menu id or a data center, the expander is treated as collapsed.
            if (!_menuId.HasValue || _dataCenterContext == null)
            {
                return false;
            }
            // Rows are keyed by menu id and parameter name; if there are duplicates, the first one
            // wins.
            var expanderStatus = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            if (expanderStatus != null)
            {
                // The stored text comes from bool.ToString, so it is "True" or "False";
                // Convert.ToBoolean throws a FormatException on any other text.
                return Convert.ToBoolean(expanderStatus.ParamValue);
            }
            return false;
        }

        /// <summary>
        /// Inserts the row on the first save and updates it afterwards. It returns whether the
        /// service reported an affected row, and false when no menu id or context is set.
        /// </summary>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            if (!_menuId.HasValue || _dataCenterContext == null)
            {
                return false;
            }
            int result = 0;
            var expanderStatusTable = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();

            if (expanderStatusTable == null)
            {
                // The state is stored as text, stamped with the current local time and an empty
                // remark.
                result = _dataCenterContext.AppUserLocalDataService.InsertTable<ExpanderStatusTable>(new ExpanderStatusTable { MenuId = (int)_menuId, ParamName = paramName, ParamValue = expanderStatus.ToString(), UpdateTime = DateTime.Now, Remark = "" });
                return result > 0;
            }
            else
            {
                expanderStatusTable.ParamValue = expanderStatus.ToString();
                result = _dataCenterContext.AppUserLocalDataService.UpdateTable<ExpanderStatusTable>(expanderStatusTable);
                return result > 0;

            }
        }

        public static readonly DependencyProperty IsButtonVisibileProperty =
            DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(CompCreateOrderDistri), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompCreateOrderDistri), new PropertyMetadata(false));

        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompCreateOrderDistri), new PropertyMetadata(true));


        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof(System.Windows.Input.ICommand), typeof(CompCreateOrderDistri), new PropertyMetadata(null));

        /// <summary>
        /// 补充条例是否展开
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty =
            DependencyProperty.Register("IsExtendExpanded", typeof(bool), typeof(CompCreateOrderDistri), new PropertyMetadata(false, IsExtendExpandedChanged));


        public static readonly DependencyProperty IsAccessoryExpandedProperty =
            DependencyProperty.Register("IsAccessoryExpanded", typeof(bool), typeof(CompCreateOrderDistri), new PropertyMetadata(false, IsAccessoryExpandedChanged));

        /// <summary>
        /// Assigned only in InitDataContext, and only for BusinessType.Create.
        /// </summary>
        public ICompCreateOrderOutFunction ICompCreateOrderOutFunction { get; private set; }

        /// <summary>
        /// Created in InitDataContext only when both the elements part and its remark box are
        /// found.
        /// </summary>
        public RemarkSearchBoxProvider RemarkProvider { get; private set; }

        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }

        }

        public bool IsAllControlsReadOnly
        {
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }

        }


        public Visibility IsButtonVisibile
        {
            get { return (Visibility)GetValue(IsButtonVisibileProperty); }
            set { SetValue(IsButtonVisibileProperty, value); }
        }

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
        /// Static, so the changed instance d is ignored and the write uses the shared menu id; the
        /// save result is discarded.
        /// </summary>
        private static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        /// <summary>
        /// Same persistence, under the Accessory key.
        /// </summary>
        private static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }

        public System.Windows.Input.ICommand CancelCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }

        }
    }


}
