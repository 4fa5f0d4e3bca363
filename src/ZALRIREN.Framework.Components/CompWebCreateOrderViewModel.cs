/*
 * Opens the order form with an order that was already supplied. Instead of building a new order,
 * it takes the BondOrder from the parameter object. When a security code and market are both
 * present, it fills in the selected bond, a default settle rule and a trade date. It then runs the
 * service calculation and raises change notifications so the form reacts as if those fields had
 * been edited. Cancelling also closes the hosting dialog with a Cancel result.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
	public sealed class CompWebCreateOrderViewModel : CompCreateOrderViewModel
	{
		public CompWebCreateOrderViewModel(CompCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
			: base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
		{
			OnRefresh();
			// IsLoaded is set only after the refresh, so any code that checks it during OnRefresh
			// sees false.
			IsLoaded = true;
		}

		protected override BondOrder BuilderOrder()
		{
			NewCreateOrder = _compCreateOrModifyOrderParameter.BondOrder;
			BuildBondOrderExtension(NewCreateOrder);
			return NewCreateOrder;
		}

		private void BuildBondOrderExtension(BondOrder bondOrder)
		{
			// If the code is blank or the market is missing, the order is left as supplied and no
			// calculation runs.
			if (!String.IsNullOrWhiteSpace(bondOrder.SecurityCode) && bondOrder.MarketNo!=null)
			{
				bondOrder.SelectedBond = new BondSummary
				{
					SecurityCode = bondOrder.SecurityCode,
					MarketNo = bondOrder.MarketNo.Value
				};
				// These two defaults only fill gaps. Values that came with the order are kept.
				if (!bondOrder.BondInfo.SettleDateRule.HasValue)
					bondOrder.BondInfo.SettleDateRule = SettleDateRuleType.T1;
				if (!bondOrder.BondInfo.TradeDate.HasValue)
					bondOrder.BondInfo.TradeDate =
						_dataCenterContext.GlobalData.GetCurrentTradeDay(bondOrder.MarketNo.Value)?.Date.ToStringIntTime();
				CalculateByService(bondOrder);

				// Three change notifications are raised by name on the order, so handlers keyed to
				// those names run without any user edit.
				NewObjPropertyChanged(bondOrder, new System.ComponentModel.PropertyChangedEventArgs(nameof(BondOrder.SecurityCode)));
				NewObjPropertyChanged(bondOrder, new System.ComponentModel.PropertyChangedEventArgs(nameof(BondInfo.MaturityYield)));
				NewObjPropertyChanged(bondOrder, new System.ComponentModel.PropertyChangedEventArgs(nameof(BondInfo.ParvalueTotal)));
			}
		}

		protected override void OnCancelCommand()
		{
			base.OnCancelCommand();
			// The base cancel logic runs first. The dialog is closed only when one was supplied,
			// so the view model also works without one.
			if (_compCreateOrModifyOrderParameter?.Dialog != null)
			{
				_compCreateOrModifyOrderParameter.Dialog.Result = Results.Cancel;
				_compCreateOrModifyOrderParameter.Dialog.Close();
			}
		}

		protected override void SetDefaultValue(BondOrder bondOrder)
		{
			// The argument is ignored, and the related properties are set on NewCreateOrder.
			NewCreateOrder.SetRelatedOrderProperty();
		}

		public override List<int> EnableElements => null;
	}
}
