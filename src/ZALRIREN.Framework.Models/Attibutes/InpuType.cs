/*
 * Input modes with Chinese member names: 填写 is 0, 选择 is 1.
 */
namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// 输入方式
    /// </summary>
    public enum InpuType
    {
        填写 = 0,
        选择 =1
    }
}
