/*
 * Preset search box that carries the bond title, hides the drop-down button and gets its search
 * results from a bond source provider.
 */
using ZALRIREN.Framework.BaseControls;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleBondSearchBox : ZalrirenTitleSearchBox
	{
		public ZalrirenTitleBondSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"债券");
			SetCurrentValue(IsDropDownButtonEnabledProperty,false);
			SourceProvider = new BondSearchSourceProvider();
        }
	}
}
