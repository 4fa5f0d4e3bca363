/*
 * Holds fixed string menu codes as static readonly fields, so callers read them at run time
 * instead of having them copied in as const values.
 */
namespace ZALRIREN.Framework.Models
{
    public class MenuCodes
    {
        public static readonly string RealtimeStare = "070010002";
        public static readonly string MockTrading = "070010003";
        public static readonly string ScoreSummary = "070010004";
        public static readonly string LeverageAnalysis = "070010005";
        public static readonly string CurveBuild = "070010006";
        public static readonly string CombineOptimization = "070010007";
        public static readonly string LiquidityAnalysis = "070010008";
    }
}
