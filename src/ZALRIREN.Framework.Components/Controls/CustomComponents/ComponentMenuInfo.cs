namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// 组件菜单: a group of the toolbox.
    /// </summary>
    public class ComponentMenuInfo
    {
        /// <summary>
        /// Matched against ComponentInfo.GroupID to place components under this group.
        /// </summary>
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
