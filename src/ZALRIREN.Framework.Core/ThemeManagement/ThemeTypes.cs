namespace ZALRIREN.Framework.ThemeManagement
{
    /// <summary>
    /// The application's themes.
    /// </summary>
    public enum ThemeTypes
    {
        /// <summary>
        /// Light is 0, the enum's default, so an unset ThemeTypes field reads as Light.
        /// </summary>
        Light,
        Dark,
        Blue
    }
}
