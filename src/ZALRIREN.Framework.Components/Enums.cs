/*
 * Enumerations and integer constants for trade directions, position units, business operations,
 * calculation elements, clearing speed and file validation. Most values are set explicitly and do
 * not start at zero, so stored or exchanged numbers map only through these exact values.
 */
using System.ComponentModel;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Values are 8 and 9, so a default(BondLendningTradeDirectionEnum) of 0 matches no member.
    /// </summary>
    public enum BondLendningTradeDirectionEnum
    {
        融入 = 8,
        融出 = 9,
    }

    public enum BondPositionUnitEnum
    {
        TenThousand = 0,
        BoardLot = 1,
        Share = 2,
    }

    public enum BusinessType
    {
        Create = 0,
        ModifyOrder = 1,
        ModifyDraft = 2,
        SupplementOrder = 3,
        Approve = 4,
        WebCreateOrder = 5,
    }

    public enum BuyoutTypeEnum
    {
        单券 = 1,
        多券 = 2,
    }

    public enum CalculateElements
    {
        净价 = 0,
        全价 = 1,
        到期收益率 = 2,
        行权收益率 = 3,
    }

    /// <summary>
    /// The numbers do not follow the labels: T1 is 1 and T0 is 2, and the Description attribute
    /// carries the display text "T+1" or "T+0".
    /// </summary>
    public enum ClearSpeedEnum
    {
        [Description("T+1")]
        T1 = 1,
        [Description("T+0")]
        T0 = 2,
    }

    public enum CreaditLendningTradeDirectionEnum
    {
        拆入 = 1,
        拆出 = 2,
    }

    public enum CustomParametersEnum
    {
        控制 = 0,
        不控制 = 1,
    }

    /// <summary>
    /// A struct of int constants rather than an enum, so these values are used directly as ints,
    /// for example as switch labels, without casting; they run from 1 to 19.
    /// </summary>
    public struct ElementEnum
    {
        public const int CleanPrice = 1;
        public const int DirtyPrice = 2;
        public const int YTM = 3;
        public const int Parvalue = 4;
        public const int ClearingSpeed = 5;
        public const int CounterParty = 6;
        public const int CounterPartyTrader = 7;
        public const int Portfolio = 8;
        public const int QuoteMethod = 9;
        public const int QuoteSide = 10;
        public const int ClearType = 11;
        public const int AccountClass = 12;
        public const int Remark = 13;
        public const int ExecuteUser = 14;
        public const int TradeDate = 15;
        public const int RepoAmount = 16;
        public const int RepoRate = 17;
        public const int RepoDays = 18;
        public const int TradeDirection = 19;
    }

    public enum ExchangePledgAgreeRepoTradeDirectionEnum
    {
        融资回购 = 1,
        融券回购 = 2,
    }

    public enum IntelligentInstructionTypeEnum
    {
        None = 0,
        BondTrade = 1,
    }

    public enum LayoutSettingType
    {
        Catalogue = 0,
        Detail = 1,
    }

    public enum LiquidationTypeEnum
    {
        全额清算 = 0,
        净额清算 = 1,
    }

    /// <summary>
    /// Only SIZE_TO_LONG has a Description attribute; the other members have none.
    /// </summary>
    public enum MultiFileInvalidReasonEnum
    {
        [Description("文件大小")]
        SIZE_TO_LONG = 0,
        NOT_EXSISTS = 1,
        INVALID_FORMAT = 2,
    }

    /// <summary>
    /// Values 5, 6 and 7 continue after BondLendningTradeDirectionEnum and do not start at zero.
    /// </summary>
    public enum OrderDistriTradeDirectionEnum
    {
        分销买入 = 5,
        承销买入 = 6,
        分销卖出 = 7,
    }

    public enum PledgeRepoTradeDirectionEnum
    {
        正回购 = 1,
        逆回购 = 2,
    }
}
