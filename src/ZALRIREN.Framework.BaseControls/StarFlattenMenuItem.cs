using System.Collections.Generic;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 收藏(星形菜单项)
    /// </summary>
    internal class StarFlattenMenuItem : IFlattenMenuItem
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string MenuId { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuTitle { get; set; }

        /// <summary>
        /// 菜单图标
        /// </summary>
        public string MenuIcon { get; set; }

        /// <summary>
        /// 是否已收藏
        /// </summary>
        public bool IsStared { get; set; }

        /// <summary>
        /// 菜单子项
        /// </summary>
        public IEnumerable<IFlattenMenuItem> Children { get; set; }
    }
}
