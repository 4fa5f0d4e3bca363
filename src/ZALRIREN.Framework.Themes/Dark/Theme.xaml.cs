/*
 * Describes the dark theme variant and the XAML resource it loads.
 */
using System;

using ZALRIREN.Framework.ThemeManagement;

namespace ZALRIREN.Framework.Themes.Dark
{
    public class ZalrirenDarkTheme : ITheme
    {
        /// <summary>
        /// Pack URI resolved against the themes assembly's Dark folder.
        /// </summary>
        public Uri Source { get; } = new Uri("pack://application:,,,/ZALRIREN.Framework.Themes;component/Dark/Theme.xaml", UriKind.RelativeOrAbsolute);

        public string Name => ZalrirenThemeProvider.ThemeName;

        public ThemeTypes ThemeType => ThemeTypes.Dark;
    }
}
