namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 非绑定列模板: a computed column of a detail table (see <see cref="IDetailData" />).
    /// </summary>
    public class UnBoundTemplate
    {
    }
}
