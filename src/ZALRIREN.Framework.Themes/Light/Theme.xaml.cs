/*
 * Describes the light theme variant and the XAML resource it loads.
 */
using System;

using ZALRIREN.Framework.ThemeManagement;

namespace ZALRIREN.Framework.Themes.Light
{
    public class ZalrirenLightTheme : ITheme
    {
        public ThemeTypes ThemeType => ThemeTypes.Light;

        /// <summary>
        /// Built once per instance, pointing into the assembly's Light folder.
        /// </summary>
        public Uri Source { get; } = new Uri("pack://application:,,,/ZALRIREN.Framework.Themes;component/Light/Theme.xaml", UriKind.RelativeOrAbsolute);

        public string Name => ZalrirenThemeProvider.ThemeName;
    }
}
