/*
 * Corporate rating codes are strings that count down from "22" for TripleAPlus to "1" for D, so a
 * larger number comes earlier in this list.
 */
namespace ZALRIREN.Framework.Models
{
    public struct CorporateCreditRatingType
    {
        public const string TripleAPlus = "22";
        public const string TripleA = "21";
        public const string TripleAMinus = "20";
        public const string DoubleAPlus = "19";
        public const string DoubleA = "18";
        public const string DoubleAMinus = "17";
        public const string APlus = "16";
        public const string A = "15";
        public const string AMinus = "14";
        public const string TripleBPlus = "13";
        public const string TripleB = "12";
        public const string TripleBMinus = "11";
        public const string DoubleBPlus = "10";
        public const string DoubleB = "9";
        public const string DoubleBMinus = "8";
        public const string BPlus = "7";
        public const string B = "6";
        public const string BMinus = "5";
        public const string TripleC = "4";
        public const string DoubleC = "3";
        public const string C = "2";
        /// <summary>
        /// As text, "10" (DoubleBPlus) sorts before "2" (C) under ordinal comparison, so ranking by
        /// these codes needs a numeric parse first.
        /// </summary>
        public const string D = "1";
    }
}
