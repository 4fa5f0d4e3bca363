/*
 * Number input preset for a dirty price in yuan that accepts 0.0001 to 9999.9999 with four decimal
 * places and an integer part of at most five characters.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleDirtyPrice : ZalrirenTitleNumberInput
	{
		public ZalrirenTitleDirtyPrice()
		{
			SetCurrentValue(TitlePartProperty, "全价");
			SetCurrentValue(MaxLengthOfIntegerPartProperty, 5);
			SetCurrentValue(MaxValueProperty, 9999.9999);
            SetCurrentValue(MinValueProperty, 0.0001);
            SetCurrentValue(PrecisionProperty, 4);
			SetCurrentValue(UnitProperty,ZalrirenNumberInputUnits.Yuan);
		}
	}
}
