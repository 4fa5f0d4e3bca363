/*
 * Number input preset for total face value in units of ten thousand. It accepts 0.01 to
 * 999999999.99 with two decimals and an integer part of at most ten characters.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleParvalueTotal : ZalrirenTitleNumberInput
	{
		public ZalrirenTitleParvalueTotal()
		{
			SetCurrentValue(TitlePartProperty, "券面总额");
			SetCurrentValue(MaxLengthOfIntegerPartProperty, 10);
			SetCurrentValue(MaxValueProperty, 999999999.99);
            SetCurrentValue(MinValueProperty, 0.01);
            SetCurrentValue(PrecisionProperty, 2);
			SetCurrentValue(UnitProperty,ZalrirenNumberInputUnits.TenThousandsUnit);
		}
	}
}
