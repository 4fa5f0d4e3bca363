/*
 * Hosts the form for creating a bond lending order as a templated WPF control whose look comes
 * from a theme style keyed by its own type. InitDataContext must be called once the control
 * exists: it applies the template, builds a CompCreateBondLendingViewModel as the DataContext,
 * attaches a remark search provider to a remark box nested inside the elements part, and restores
 * two expander states. Those states, Extend and Accessory, are kept per menu id in a user-local
 * table, and whenever either dependency property changes, a static callback writes the new value
 * back. The data center and menu id are static, so every instance shares the values from the
 * latest InitDataContext call.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    public class CompCreateBondLendingOrder : UserControl
    {

        #region 字段
        /// <summary>
        /// Static so the static property-changed callbacks can reach it; it is shared by all
        /// instances and overwritten by each InitDataContext call.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        /// <summary>
        /// Menu id that keys the stored expander rows; it is null until InitDataContext runs, and
        /// while it is null nothing is read or written.
        /// </summary>
        public static int? _menuId;
        /// <summary>
        /// ParamName values that tell the two stored expander rows apart for the same menu.
        /// </summary>
        private static string _extend = "Extend";
        private static string _accessory = "Accessory";
        #endregion

        #region 属性 

        #region 绑定dp
        public static readonly DependencyProperty IsButtonVisibileProperty = DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(CompCreateBondLendingOrder),
            new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 是否禁用 控件
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty = DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompCreateBondLendingOrder),
            new PropertyMetadata(false));


        /// <summary>
        /// Defaults to true, while IsAllControlsReadOnly defaults to false, so a fresh control
        /// starts editable.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty = DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompCreateBondLendingOrder),
            new PropertyMetadata(true));




        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(CompCreateBondLendingOrder),
            new PropertyMetadata(null));


        /// <summary>
        /// A change runs IsExtendExpandedChanged, which persists the new value; the default false
        /// is never written unless the value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty = DependencyProperty.Register("IsExtendExpanded", typeof(bool), typeof(CompCreateBondLendingOrder),
            new PropertyMetadata(false, new PropertyChangedCallback(IsExtendExpandedChanged)));

        public static readonly DependencyProperty IsAccessoryExpandedProperty = DependencyProperty.Register("IsAccessoryExpanded", typeof(bool), typeof(CompCreateBondLendingOrder),
            new PropertyMetadata(false, new PropertyChangedCallback(IsAccessoryExpandedChanged)));
        #endregion

        public ICompCreateOrderOutFunction ICompCreateOrderOutFunction
        {
            get; private set;
        }

        public RemarkSearchBoxProvider RemarkProvider { get; private set; }

        #endregion
  
        #region 构造方法
        static CompCreateBondLendingOrder()
        {
            // Makes the theme lookup use a style keyed by this type instead of the inherited
            // UserControl style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateBondLendingOrder), new FrameworkPropertyMetadata(typeof(CompCreateBondLendingOrder)));
        }

        public CompCreateBondLendingOrder()
        {
        }
        #endregion

        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
        {
            // Builds the visual tree first so that the Template.FindName lookups below can find
            // their named parts.
            ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            // Stored before the expander states are set at the end of this method, because the
            // change callbacks read it.
            _menuId = compCreateOrModifyOrderParameter.MenuId;

            if (compCreateOrModifyOrderParameter.BusinessType == BusinessType.Create)
            {
                ICompCreateOrderOutFunction = new CompCreateBondLendingViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
            }
            else
            {
                ICompCreateOrderOutFunction = new CompCreateBondLendingViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
            }
            
            // Template bindings resolve against the view model, which is also exposed through the
            // ICompCreateOrderOutFunction property.
            DataContext = ICompCreateOrderOutFunction;


            var elements = Template.FindName("PartName_Elements", this) as CompTradeElements;
            if (elements != null)
            { 
                // The nested control's own template must be applied before its remark part can be
                // found; if either part is missing, the remark box gets no provider and
                // RemarkProvider stays null.
                elements.ApplyTemplate();
                var remarkControl = elements.Template.FindName("PartName_Remark", elements) as ZalrirenLabelRemarkSearchBox;
                if (remarkControl != null)
                {
                    RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, compCreateOrModifyOrderParameter.MenuId);
                    remarkControl.SourceProvider = RemarkProvider;
                }
            }

            //数据中心获取设置
            SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            // Restoring goes through the dependency properties: a stored true changes the value
            // from false, fires the callback and writes true back to the same row, while a stored
            // false or a missing row leaves false and writes nothing.
            SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
        }

        #region 处理本地化相关控制  显示/隐藏扩展信息、 附加信息
        /// <summary>
        /// Returns the saved state for the current menu and paramName, or false when there is no
        /// menu id, no data center or no matching row; a value stored as "True" by the upsert below
        /// parses to true.
        /// </summary>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            if ((_menuId == null) || _dataCenterContext == null)
                return false;
            var table = _dataCenterContext.AppUserLocalDataService
                .QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName)
                .FirstOrDefault();
            if (table == null)
                return false;
            return Convert.ToBoolean(table.ParamValue);
        }
        /// <summary>
        /// Upserts one expander row keyed by menu id and paramName: it inserts a new row if none
        /// matches, otherwise overwrites only ParamValue, so UpdateTime keeps its insert-time
        /// value. Returns true when the service reports at least one affected row; the callbacks
        /// ignore this result.
        /// </summary>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            if ((_menuId == null) || _dataCenterContext == null)
                return false;
            var table = _dataCenterContext.AppUserLocalDataService
                .QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName)
                .FirstOrDefault();
            var result = 0;
            if (table == null)
            {
                result = _dataCenterContext.AppUserLocalDataService.InsertTable<ExpanderStatusTable>(
                    new ExpanderStatusTable
                    {
                        MenuId = (int)_menuId,
                        ParamName = paramName,
                        ParamValue = expanderStatus.ToString(),
                        UpdateTime = DateTime.Now,
                        Remark = "",
                    });
                return result > 0;
            }
            table.ParamValue = expanderStatus.ToString();
            result = _dataCenterContext.AppUserLocalDataService.UpdateTable<ExpanderStatusTable>(table);
            return result > 0;
        }
        #endregion


        #region dp属性
        /// <summary>
        /// 控件状态
        /// </summary>
        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { this.SetValue(IsAllControlsEnableProperty, value); }
        }


        public bool IsAllControlsReadOnly
        {
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { this.SetValue(IsAllControlsReadOnlyProperty, value); }
        }


        public Visibility IsButtonVisibile
        {
            get { return (Visibility)GetValue(IsButtonVisibileProperty); }
            set { this.SetValue(IsButtonVisibileProperty, value); }
        }

        public bool IsAccessoryExpanded
        {
            get => (bool)GetValue(IsAccessoryExpandedProperty);
            set { this.SetValue(IsAccessoryExpandedProperty, value); }
        }
        /// <summary>
        /// 扩展信息展开
        /// </summary>
        public bool IsExtendExpanded
        {
            get => (bool)GetValue(IsExtendExpandedProperty);

            set { this.SetValue(IsExtendExpandedProperty, value); }
        }
        /// <summary>
        /// Static, so it writes under the shared _menuId whichever instance d raised the change.
        /// </summary>
        static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //扩展信息是否展开缓存
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }
        static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //附加信息是否展开缓存
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }
        #endregion


        #region 接口
        #region command

        /// <summary>
        /// Nothing in this class assigns it, so it stays null until set from outside.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }
        #endregion

        #endregion
    }
}
