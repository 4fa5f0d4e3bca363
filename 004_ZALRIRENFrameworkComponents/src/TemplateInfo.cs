namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 表格布局模板: one named column layout of a detail table (see <see cref="IDetailData" />).
    /// </summary>
    public class TemplateInfo
    {
    }
}
