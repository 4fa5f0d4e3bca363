/*
 * Percent input preset for an exercise yield without a title. It allows negatives, spans -99.9999
 * to 9999.9999 with four decimals, and accepts an integer part of at most five characters.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;


namespace ZALRIREN.Framework.Components
{
	public class ZalrirenTitleExerciseYield : ZalrirenNumberInput
	{
		public ZalrirenTitleExerciseYield()
		{
			SetCurrentValue(AllowMinusProperty, true);
			SetCurrentValue(MaxLengthOfIntegerPartProperty, 5);
			SetCurrentValue(MaxValueProperty, 9999.9999);
            SetCurrentValue(MinValueProperty, -99.9999);
            SetCurrentValue(PrecisionProperty, 4);
			SetCurrentValue(UnitProperty,ZalrirenNumberInputUnits.PercentUnit);
        }
	}
}
