/*
 * Rating and rate type codes are kept as string constants, so they compare as text, not as
 * numbers.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// TripleAPlus is "1" and D is "27", which runs the opposite way from
    /// CorporateCreditRatingType, where TripleAPlus is "22" and D is "1".
    /// </summary>
    public struct BondCreditRatingType
    {
        public const string TripleAPlus = "1";
        public const string TripleA = "2";
        public const string TripleAMinus = "3";
        public const string DoubleAPlus = "4";
        public const string DoubleA = "5";
        public const string DoubleAMinus = "6";
        public const string APlus = "7";
        public const string A = "8";
        public const string AMinus = "9";
        /// <summary>
        /// The AMinus1 and AMinus2/AMinus3 codes, "10" to "14", have no counterpart among the 22
        /// corporate codes.
        /// </summary>
        public const string AMinus1Plus = "10";
        public const string AMinus1 = "11";
        public const string AMinus1Minus = "12";
        public const string AMinus2 = "13";
        public const string AMinus3 = "14";
        public const string TripleBPlus = "15";
        public const string TripleB = "16";
        public const string TripleBMinus = "17";
        public const string DoubleBPlus = "18";
        public const string DoubleB = "19";
        public const string DoubleBMinus = "20";
        public const string BPlus = "21";
        public const string B = "22";
        public const string BMinus = "23";
        public const string TripleC = "24";
        public const string DoubleC = "25";
        public const string C = "26";
        public const string D = "27";
    }

    /// <summary>
    /// Shares its name with a BizDictEnum member, and here holds five consecutive string codes, "1"
    /// to "5".
    /// </summary>
    public struct BondRateType
    {
        public const string FixedRate = "1";
        public const string FloatRate = "2";
        public const string ProgressedRate = "3";
        public const string Discount = "4";
        public const string DisorderlyRate = "5";
    }
}
