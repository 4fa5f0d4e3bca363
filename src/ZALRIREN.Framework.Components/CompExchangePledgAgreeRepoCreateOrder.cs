/*
 * A WPF control hosts an exchange pledge agreement repo order form and keeps two expander states
 * in per-user local storage, keyed by menu id. InitDataContext must run first: it applies the
 * template, stores the shared contexts and menu id, and builds the view model that becomes the
 * DataContext. It then loads the stored expander flags into two dependency properties. Their
 * change callbacks write every later toggle back to storage. Changes to SelectedBond are re-raised
 * as a direct routed event.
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
    /// Lookless control whose visual tree comes from the default style registered in the static
    /// constructor.
    /// </summary>
    public class CompExchangePledgAgreeRepoCreateOrder : Control
    {
        /// <summary>
        /// Static, so every instance shares the context set by the most recent InitDataContext
        /// call, and the static change callbacks can reach it.
        /// </summary>
        private static IDataCenterContext _dataCenterContext;
        private ILoggerContext _loggerContext;
        /// <summary>
        /// Null until InitDataContext runs; while it is null, expander states are neither read nor
        /// saved.
        /// </summary>
        public static int? _menuId;
        /// <summary>
        /// Row key for the extend expander, matched against ParamName in the local table.
        /// </summary>
        private static string _extend = "Extend";
        private static string _accessory = "Accessory";
        /// <summary>
        /// The registered name keeps the "Visibile" spelling, so XAML bindings must use that
        /// spelling too.
        /// </summary>
        public static readonly DependencyProperty IsButtonVisibileProperty = DependencyProperty.Register("IsButtonVisibile", typeof(Visibility), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty IsAllControlsReadOnlyProperty =
            DependencyProperty.Register("IsAllControlsReadOnly", typeof(bool), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(false));
        public static readonly DependencyProperty IsAllControlsEnableProperty =
            DependencyProperty.Register("IsAllControlsEnable", typeof(bool), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(true));
        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(null));
        /// <summary>
        /// The change callback persists each new value, so a binding or user toggle is saved
        /// without extra code.
        /// </summary>
        public static readonly DependencyProperty IsExtendExpandedProperty =
            DependencyProperty.Register("IsExtendExpanded", typeof(bool), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(false, IsExtendExpandedChanged));
        public static readonly DependencyProperty IsAccessoryExpandedProperty =
            DependencyProperty.Register("IsAccessoryExpanded", typeof(bool), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(false, IsAccessoryExpandedChanged));
        /// <summary>
        /// Direct strategy: only handlers attached to this control receive the event; it does not
        /// bubble to ancestors.
        /// </summary>
        public static readonly RoutedEvent SelectedBondChangedEvent = EventManager.RegisterRoutedEvent("SelectedBondChanged", RoutingStrategy.Direct,
            typeof(SelectedBondRouteEventHandler), typeof(CompExchangePledgAgreeRepoCreateOrder));
        public static readonly DependencyProperty SelectedBondProperty =
            DependencyProperty.Register("SelectedBond", typeof(object), typeof(CompExchangePledgAgreeRepoCreateOrder), new PropertyMetadata(null, OnSelectedBondPropertyChanged));
        /// <summary>
        /// Null for every business type except Create, because the other switch cases assign
        /// nothing.
        /// </summary>
        public ICompCreateOrderOutFunction ICompExchangePledgAgreeRepoCreateOrderOutFunction { get; private set; }

        /// <summary>
        /// Makes the control pick up its default style keyed by this type instead of the base
        /// Control style.
        /// </summary>
        static CompExchangePledgAgreeRepoCreateOrder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompExchangePledgAgreeRepoCreateOrder), new FrameworkPropertyMetadata(typeof(CompExchangePledgAgreeRepoCreateOrder)));
        }

        public CompExchangePledgAgreeRepoCreateOrder()
        {
        }

        /// <summary>
        /// Must be called before the expander states can be read or saved, because it supplies the
        /// context and menu id they depend on.
        /// </summary>
        public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext,
            CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
        {
            // Applies the template first so that Template.FindName below can locate the named
            // part.
            this.ApplyTemplate();
            _dataCenterContext = dataCenterContext;
            _loggerContext = loggerContext;
            _menuId = compCreateOrModifyOrderParameter.MenuId;
            // Only Create builds a view model; for the other types the property keeps its earlier
            // value, which is null on a fresh control.
            switch (compCreateOrModifyOrderParameter.BusinessType)
            {
                case BusinessType.Create:
                    ICompExchangePledgAgreeRepoCreateOrderOutFunction = new CompExchangePledgAgreeRepoCreateOrderViewModel(this, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter);
                    break;
                case BusinessType.ModifyOrder:
                    break;
                case BusinessType.ModifyDraft:
                    break;
                case BusinessType.SupplementOrder:
                    break;
                case BusinessType.Approve:
                    break;
            }
            // The view model doubles as the DataContext, so template bindings resolve against it.
            DataContext = ICompExchangePledgAgreeRepoCreateOrderOutFunction;
            // Forces the element's template too, so its parts exist before the steps that follow.
            if (Template.FindName("PartName_Elements", this) is CompExchangePledgAgreeRepoTradeElement element)
            {
                element.ApplyTemplate();
            }
            // Loading a stored true fires the change callback, which saves the same value again; a
            // stored false matches the default, so no callback runs.
            SetValue(IsExtendExpandedProperty, GetLocalDataExpanderStatus(_extend));
            SetValue(IsAccessoryExpandedProperty, GetLocalDataExpanderStatus(_accessory));
        }

        /// <summary>
        /// Returns false when nothing is stored, and also before initialisation.
        /// </summary>
        private bool GetLocalDataExpanderStatus(string paramName)
        {
            if (_menuId == null || _dataCenterContext == null)
            {
                return false;
            }
            // Looks up the row matching both the menu id and the parameter name; only the first
            // match is used.
            var expanderStatus = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x =>
            x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            // The value was stored with bool.ToString, for example "True", which Convert.ToBoolean
            // parses back to true.
            return expanderStatus == null ? false : Convert.ToBoolean(expanderStatus.ParamValue);
        }

        /// <summary>
        /// Upserts one row per menu id and name, and reports success when the service returns a
        /// positive count.
        /// </summary>
        private static bool InsertOrUpdateLocalDataExpanderStatus(bool expanderStatus, string paramName)
        {
            if (_menuId == null || _dataCenterContext == null)
            {
                return false;
            }
            var expanderStatusLocal = _dataCenterContext.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x =>
                x.MenuId == _menuId && x.ParamName == paramName).FirstOrDefault();
            var i = 0;
            // No row yet: inserts a new one with the current time.
            if (expanderStatusLocal == null)
            {
                var expanderStatusInfo = new ExpanderStatusTable
                {
                    MenuId = (int)_menuId,
                    ParamName = paramName,
                    ParamValue = expanderStatus.ToString(),
                    UpdateTime = DateTime.Now,
                    Remark = ""
                };
                i = _dataCenterContext.AppUserLocalDataService.InsertTable<ExpanderStatusTable>(expanderStatusInfo);
                return i > 0;
            }
            // An existing row gets only its value replaced; UpdateTime and Remark keep their old
            // contents.
            expanderStatusLocal.ParamValue = expanderStatus.ToString();
            i = _dataCenterContext.AppUserLocalDataService.UpdateTable<ExpanderStatusTable>(expanderStatusLocal);
            return i > 0;
        }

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
            get
            {
                return (bool)GetValue(IsAccessoryExpandedProperty);
            }
            set
            {
                SetValue(IsAccessoryExpandedProperty, value);
            }
        }

        public bool IsExtendExpanded
        {
            get { return (bool)GetValue(IsExtendExpandedProperty); }
            set { SetValue(IsExtendExpandedProperty, value); }
        }

        /// <summary>
        /// 展开/闭合状态发生变化
        /// </summary>
        private static void IsExtendExpandedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The new value's row is written for whichever menu id is currently held in the static
            // field.
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _extend);
        }

        private static void IsAccessoryExpandedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InsertOrUpdateLocalDataExpanderStatus((bool)e.NewValue, _accessory);
        }

        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        /// <summary>
        /// 绑定标的行情
        /// </summary>
        public event SelectedBondRouteEventHandler SelectedBondChanged
        {
            add { AddHandler(SelectedBondChangedEvent, value); }
            remove { RemoveHandler(SelectedBondChangedEvent, value); }
        }
        public object SelectedBond
        {
            get { return GetValue(SelectedBondProperty); }
            set { SetValue(SelectedBondProperty, value); }
        }
        /// <summary>
        /// Static callback required by the metadata; it forwards to the instance so the event is
        /// raised from the right control.
        /// </summary>
        private static void OnSelectedBondPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as CompExchangePledgAgreeRepoCreateOrder;
            control?.OnSelectedBondChanged(e.NewValue);
        }
        /// <summary>
        /// Raised on every SelectedBond change, including a change to null, and carries the new
        /// value in the event args.
        /// </summary>
        private void OnSelectedBondChanged(object newValue)
        {
            SelectedBondRoutedEventArgs selectedBondRoutedEventArgs = new SelectedBondRoutedEventArgs(newValue);
            selectedBondRoutedEventArgs.RoutedEvent = SelectedBondChangedEvent;
            selectedBondRoutedEventArgs.Source = this;
            selectedBondRoutedEventArgs.Handled = false;
            RaiseEvent(selectedBondRoutedEventArgs);
        }
    }
}
