/*
 * Cache entry for one menu node. It exposes its menu_id as the cache key and holds a list of child
 * nodes, so entries can nest into a tree.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// ThrowData is inherited unchanged, so it returns false for any pushed update.
    /// </summary>
    public class MenuItem:AbstractBaseCacheModel
    {
        public override string Key
        {
            // For example, menu_id 12 yields the key "12". The separate id field plays no part in
            // the key.
            get { return menu_id.ToString(); }
        }

        public int menu_id { get; set; }
        public int parent_id { get; set; }
        public string menu_type { get; set; }
        public string menu_name { get; set; }
        public string menu_code { get; set; }
        public object frame_flag { get; set; }
        public int menu_order { get; set; }
        public string display_flag { get; set; }
        public string menu_icon { get; set; }
        public string menu_url { get; set; }
        public string menu_plugin_dll { get; set; }
        public string menu_plugin_name { get; set; }
        public string del_flag { get; set; }
        public string function_id { get; set; }
        public string tree_idx { get; set; }
        public object Remark { get; set; }
        public int create_operator { get; set; }
        public string create_time_stamp { get; set; }
        public int modify_operator { get; set; }
        public string modify_time_stamp { get; set; }
        public object is_auth { get; set; }
        public IList<MenuItem> children { get; set; }

        public int id { get; set; }
    }
}
