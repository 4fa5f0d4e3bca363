/*
 * A bond order panel whose InitDataContext must be called once its template is available. That
 * method applies the template and picks a view model by the parameter's business type, which also
 * becomes the DataContext. It hooks a remark provider into the remark box nested in the elements
 * part. It then restores the two expander states saved for the menu. Later expander changes are
 * written back to the same local rows through the dependency property callbacks, using the context
 * and menu id that InitDataContext stored.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 现券买卖下单面板
    /// </summary>
    public class CompCreateOrder : UserControl
    {
        /// <summary>
        /// Set by InitDataContext. The save path reads it, so changes made before that call are
        /// dropped.
        /// </summary>
        private IDataCenterContext _dataCenterContext;
        /// <summary>
        /// Key of the saved expander rows, so a panel on each menu keeps its own states.
        /// </summary>
        private int _menuId;
        /// <summary>
        /// Row names under which the two expander states are saved.
        /// </summary>
        private static string _extend = "Extend";
        private static string _accessory = "Accessory";
        /// <summary>
        /// The view model chosen by InitDataContext, and also the DataContext.
        /// </summary>
        public ICompCreateOrderOutFunction ICompCreateOrderOutFunction { get; private set; }
        /// <summary>
        /// Set only when the template holds the remark box. The view models refresh it after they
        /// keep a remark.
        /// </summary>
        public RemarkSearchBoxProvider RemarkProvider { get; private set; }

        /// <summary>
        /// Builds the view model of the parameter's BusinessType: one for each of the six.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
        {
            // The template must be applied before Template.FindName is used.
            ApplyTemplate();
            // Stored before the expander states are restored below, because their change callbacks
            // write through it.
            _dataCenterContext = dataCenterContext;
            _menuId = para.MenuId;
            // A business type outside these six leaves the previous view model in place, or null
            // on the first call.
            switch (para.BusinessType)
            {
                case BusinessType.Create:
                    ICompCreateOrderOutFunction = new CompCreateOrderViewModel(this, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.ModifyOrder:
                    ICompCreateOrderOutFunction = new CompModifyOrderViewModel(this, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.ModifyDraft:
                    ICompCreateOrderOutFunction = new CompModifyDraftViewModel(this, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.SupplementOrder:
                    ICompCreateOrderOutFunction = new CompSupplementOrderViewModel(this, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.Approve:
                    ICompCreateOrderOutFunction = new CompApproveOrderViewModel(this, dataCenterContext, loggerContext, para);
                    break;
                case BusinessType.WebCreateOrder:
                    ICompCreateOrderOutFunction = new CompWebCreateOrderViewModel(this, dataCenterContext, loggerContext, para);
                    break;
            }

            // Template bindings resolve against the view model's commands and order from here on.
            DataContext = ICompCreateOrderOutFunction;

            // Without the elements part, no provider is made and RemarkProvider stays null.
            var element = Template.FindName("PartName_Elements", this) as CompTradeElements;
            if (element != null)
            {
                // The remark box is a part of the nested control's own template.
                element.ApplyTemplate();
                var remarkSearch = element.Template.FindName("PartName_Remark", element) as ZalrirenLabelRemarkSearchBox;
                if (remarkSearch != null)
                {
                    // Built with the menu id, the same key the view models keep remarks under.
                    RemarkProvider = new RemarkSearchBoxProvider(dataCenterContext, para.MenuId);
                    remarkSearch.SourceProvider = RemarkProvider;
                }
            }

            // Restores the saved state of the expanders of this menu.
            SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            // A restored true differs from the default false, so its callback fires and writes the
            // same value back to the existing row. A restored false leaves the property unchanged
            // and writes nothing.
            SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
        }

        /// <summary>
        /// False when no state is saved for the menu.
        /// </summary>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            // The first matching row is used if more than one exists.
            var table = _dataCenterContext.AppUserLocalDataService
                .QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName)
                .FirstOrDefault();
            // ParamValue is written with bool.ToString, so it holds "True" or "False".
            // Convert.ToBoolean throws FormatException on any other text.
            return table != null && Convert.ToBoolean(table.ParamValue);
        }

        /// <summary>
        /// Saves the state in the menu's one row of that name; nothing before the form is
        /// initialised.
        /// </summary>
        private void InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            if (_dataCenterContext == null)
                return;
            var table = _dataCenterContext.AppUserLocalDataService
                .QueryTable<ExpanderStatusTable>(x => x.MenuId == _menuId && x.ParamName == paramName)
                .FirstOrDefault();
            if (table == null)
            {
                // The first change of this expander on this menu creates its row.
                _dataCenterContext.AppUserLocalDataService.InsertTable(new ExpanderStatusTable
                {
                    MenuId = _menuId,
                    ParamName = paramName,
                    ParamValue = expanderStatus.ToString(),
                    UpdateTime = DateTime.Now,
                    Remark = "",
                });
                return;
            }
            // Only the value changes; UpdateTime keeps the time of insertion.
            table.ParamValue = expanderStatus.ToString();
            _dataCenterContext.AppUserLocalDataService.UpdateTable(table);
        }

        /// <summary>
        /// 按钮是否可见
        /// </summary>
        public Visibility IsButtonVisibile
        {
            get { return (Visibility)GetValue(IsButtonVisibileProperty); }
            set { SetValue(IsButtonVisibileProperty, value); }
        }

        public static readonly DependencyProperty IsButtonVisibileProperty =
            DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(CompCreateOrder), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 面板只读
        /// </summary>
        public bool IsAllControlsReadOnly
        {
            get { return (bool)GetValue(IsAllControlsReadOnlyProperty); }
            set { SetValue(IsAllControlsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so the panel starts editable.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty = DependencyProperty.Register(
            "IsAllControlsReadOnly", typeof(bool), typeof(CompCreateOrder), new PropertyMetadata(false));

        /// <summary>
        /// 面板可用
        /// </summary>
        public bool IsAllControlsEnable
        {
            get { return (bool)GetValue(IsAllControlsEnableProperty); }
            set { SetValue(IsAllControlsEnableProperty, value); }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static readonly DependencyProperty IsAllControlsEnableProperty = DependencyProperty.Register(
            "IsAllControlsEnable", typeof(bool), typeof(CompCreateOrder), new PropertyMetadata(true));

        /// <summary>
        /// 取消命令：由宿主给出，关闭或离开下单面板
        /// </summary>
        public ICommand CancelCommand
        {
            // Null until the host sets it. The view models call it with ?.Execute, so cancel then
            // does nothing.
            get => (ICommand)GetValue(CancelCommandProperty);
            set => SetValue(CancelCommandProperty, value);
        }

        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(CompCreateOrder), new PropertyMetadata(null));

        /// <summary>
        /// Points the control at its theme style, which supplies the template containing
        /// PartName_Elements.
        /// </summary>
        static CompCreateOrder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateOrder), new FrameworkPropertyMetadata(typeof(CompCreateOrder)));
        }

        /// <summary>
        /// Both expanders start collapsed; every change is saved through the callbacks below.
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty = DependencyProperty.Register(
            "IsExtendExpanded", typeof(bool), typeof(CompCreateOrder), new PropertyMetadata(false, IsExtendExpandedChanged));

        public static readonly DependencyProperty IsAccessoryExpandedProperty = DependencyProperty.Register(
            "IsAccessoryExpanded", typeof(bool), typeof(CompCreateOrder), new PropertyMetadata(false, IsAccessoryExpandedChanged));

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
        /// The value is saved under the menu of the form whose expander changed.
        /// </summary>
        private static void IsExtendExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CompCreateOrder)?.InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        /// <summary>
        /// Same as IsExtendExpandedChanged, but for the Accessory row.
        /// </summary>
        private static void IsAccessoryExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CompCreateOrder)?.InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }
    }
}
