/*
 * Shared instances of the unit types, one per type, so XAML and code can refer to the same
 * converter objects instead of creating their own.
 */
namespace ZALRIREN.Framework.BaseControls
{
    public static class ZalrirenNumberInputUnits
    {
        public static YuanUnit Yuan { get; } = new YuanUnit();
        public static TenThousandsUnit TenThousandsUnit { get; } = new TenThousandsUnit();
        public static HundredMillionUnit HundredMillionUnit { get; } = new HundredMillionUnit();
        public static PercentUnit PercentUnit { get; } = new PercentUnit();
        public static BpsUnit BpsUnit { get; } = new BpsUnit();
        public static DayUnit DayUnit { get; } = new DayUnit();
        public static PieceUnit PieceUnit { get; } = new PieceUnit();
        public static HandUnit HandUnit { get; } = new HandUnit();
    }
}
