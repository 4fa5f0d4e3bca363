/*
 * Counterparty search box preset with its defaults applied on initialization. It allows drop,
 * moves focus onward automatically, hides the clear button, shows the drop-down button and
 * searches on focus. It also uses the application's ToolTipErrorTemplate when found.
 */
using ZALRIREN.Framework.BaseControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleTradeRivalSearchBox : ZalrirenSearchBox
	{
		/// <summary>
		/// These run in OnInitialized, after markup attributes are applied. SetCurrentValue here
		/// therefore replaces the effective values of those properties even when they were set in
		/// XAML.
		/// </summary>
		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			SetCurrentValue(AllowDropProperty,true);
			SetCurrentValue(IsAutoMoveFocusToNextProperty,true);
			SetCurrentValue(IsClearButtonEnabledProperty,false);
			SetCurrentValue(IsDropDownButtonEnabledProperty,true);
			SetCurrentValue(SearchOnFocusProperty,true);
			var validate = Application.Current.TryFindResource("ToolTipErrorTemplate");
			if(validate!=null)
			{
				var controlTemplate = validate as ControlTemplate;
				if(controlTemplate!=null)
				{
					SetCurrentValue(ErrorTemplateProperty,controlTemplate);
				}
			}
		}

	}
}
