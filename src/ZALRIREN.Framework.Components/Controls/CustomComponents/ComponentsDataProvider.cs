using System.Collections.Generic;
using System.IO;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.Utility;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// 组件库数据: the toolbox's menu groups and components, read from
    /// Resource/Config/ComponentsToolBox.json beside the program on every call.
    /// </summary>
    public static class ComponentsDataProvider
    {
        private class ComponentsData
        {
            public List<ComponentMenuInfo> Menus { get; set; }

            public List<ComponentInfo> Components { get; set; }
        }

        private static ComponentsData Read()
        {
            // Nothing is cached, so the file is re-read on every call. A missing or malformed file
            // throws here.
            return JsonUtil.DeserializeByNsj<ComponentsData>(File.ReadAllText(Path.Combine(PathConstants.ConfigPath, "ComponentsToolBox.json")));
        }

        /// <summary>
        /// 菜单列表
        /// </summary>
        public static List<ComponentMenuInfo> GetMenuList()
        {
            // GetMenuList and GetComponentCanUse each read the file on their own, so two calls can
            // see different versions of it.
            return Read().Menus;
        }

        /// <summary>
        /// 可用组件列表
        /// </summary>
        public static List<ComponentInfo> GetComponentCanUse()
        {
            return Read().Components;
        }
    }
}
