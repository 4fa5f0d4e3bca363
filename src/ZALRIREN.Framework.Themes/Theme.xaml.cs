/*
 * Maps a requested theme type to a fresh theme object for that variant; all variants share the
 * name defined here, and unknown types are rejected.
 */
using System;

using ZALRIREN.Framework.ThemeManagement;

namespace ZALRIREN.Framework.Themes
{
    public class ZalrirenThemeProvider : IZalrirenThemeProvider, IThemeProvider
    {
        public const string ThemeName = "ZALRIREN Application Theme";

        /// <summary>
        /// Each call returns a new instance; no theme objects are cached.
        /// </summary>
        public ITheme ProvideTheme(ThemeTypes themeType)
        {
            switch (themeType) 
            {
                case ThemeTypes.Light: 
                    {
                        return new Light.ZalrirenLightTheme();
                    }
                case ThemeTypes.Dark: 
                    {
                        return new Dark.ZalrirenDarkTheme();
                    }
                case ThemeTypes.Blue: 
                    {
                        return new Blue.ZalrirenBlueTheme();
                    }
                default: 
                    // Any value besides Light, Dark or Blue, including undefined enum casts,
                    // throws here.
                    throw new ArgumentOutOfRangeException("themeType", themeType, null);
            }
        }

        public string Name => ThemeName;
    }
}
