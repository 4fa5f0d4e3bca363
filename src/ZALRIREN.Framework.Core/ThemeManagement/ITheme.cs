using System;

namespace ZALRIREN.Framework.ThemeManagement
{
    /// <summary>
    /// One theme: the resource dictionary at Source, under the provider's Name.
    /// </summary>
    public interface ITheme
    {
        Uri Source { get; }

        string Name { get; }

        ThemeTypes ThemeType { get; }
    }

    /// <summary>
    /// Hands out the theme of each <see cref="ThemeTypes" />.
    /// </summary>
    public interface IThemeProvider
    {
        string Name { get; }

        /// <summary>
        /// ThemeTypes has three members; a value cast from any other integer can still reach this
        /// method.
        /// </summary>
        ITheme ProvideTheme(ThemeTypes themeType);
    }

    /// <summary>
    /// The application's own theme provider.
    /// </summary>
    public interface IZalrirenThemeProvider : IThemeProvider
    {
    }

    /// <summary>
    /// The host's theme manager, handed to the plug-in.
    /// </summary>
    public interface IThemeManager
    {
    }
}
