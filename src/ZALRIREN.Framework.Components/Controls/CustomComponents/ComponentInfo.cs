namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// 组件信息: a component the toolbox lists, the class that makes it and the size it floats at.
    /// </summary>
    public class ComponentInfo
    {
        /// <summary>
        /// Used as the key of ComponentsToolBox's component library. A duplicate ID makes the menu
        /// rebuild throw.
        /// </summary>
        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The ID of the menu group the component is listed under.
        /// </summary>
        public int GroupID { get; set; }

        /// <summary>
        /// The assembly's path, relative to the program folder.
        /// </summary>
        public string AssemblyLocation { get; set; }

        /// <summary>
        /// The full name of the CustomComponentBase class.
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Width and Height become the floating size of the new pane. Half the Width is also used
        /// to center the pane on the cursor.
        /// </summary>
        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// The icon glyph, shown in the theme's FontIcon style.
        /// </summary>
        public string ImageKey { get; set; }
    }
}
