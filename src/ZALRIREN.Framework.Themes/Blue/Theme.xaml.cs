/*
 * Describes the blue theme variant and the XAML resource it loads.
 */
using System;

using ZALRIREN.Framework.ThemeManagement;

namespace ZALRIREN.Framework.Themes.Blue
{
    public class ZalrirenBlueTheme : ITheme
    {
        public Uri Source { get; } = new Uri("pack://application:,,,/ZALRIREN.Framework.Themes;component/Blue/Theme.xaml", UriKind.RelativeOrAbsolute);

        /// <summary>
        /// Name is shared; ThemeType distinguishes the variants.
        /// </summary>
        public string Name => ZalrirenThemeProvider.ThemeName;

        public ThemeTypes ThemeType => ThemeTypes.Blue;
    }
}
