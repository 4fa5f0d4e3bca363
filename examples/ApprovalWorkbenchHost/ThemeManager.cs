// The host's theme manager (the Alnonex platform's, in production): merges a theme of the
// application's theme provider into the application's resources.
using System.Windows;
using ZALRIREN.Framework.ThemeManagement;

namespace ApprovalWorkbenchHost
{
    internal class ThemeManager : IThemeManager
    {
        private readonly IThemeProvider _themeProvider;

        public ThemeManager(IThemeProvider themeProvider)
        {
            _themeProvider = themeProvider;
        }

        public void Apply(ResourceDictionary resources, ThemeTypes themeType)
        {
            // Each call adds another merged dictionary and removes none. Later dictionaries win
            // lookups, so the theme applied last takes precedence.
            resources.MergedDictionaries.Add(new ResourceDictionary { Source = _themeProvider.ProvideTheme(themeType).Source });
        }
    }
}
