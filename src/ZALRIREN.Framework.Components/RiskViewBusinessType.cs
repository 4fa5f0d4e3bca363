/*
 * Defines two options, 风险试算 (0) and 风控信息 (1), numbered implicitly from zero.
 */
namespace ZALRIREN.Framework.Components
{
    public enum RiskViewBusinessType
    {
        风险试算,
        风控信息
    }
}
