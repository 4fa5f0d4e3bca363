/*
 * Checks that the theme returned for Light, Dark and Blue points at compiled resources which
 * together hold every expected key. The test reads the assembly's .g.resources into a map from
 * resource name to Latin-1 text. It then walks from the theme's Source path through each merged
 * dictionary path found in that text and joins the parts. The expected keys are the field names of
 * two key classes, read as metadata from the BaseControls DLL, plus a fixed list. Each key must
 * appear in the joined text with its length prefix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using ZALRIREN.Framework.Themes;
using ZALRIREN.Framework.ThemeManagement;

namespace ZALRIREN.Tests.Themes
{
    /// <summary>
    /// Reads the themes' compiled BAML without loading WPF: the x:Static keys and string keys stand
    /// in it as length-prefixed strings.
    /// </summary>
    public class ThemeProviderTests
    {
        static ThemeProviderTests()
        {
            // WPF registers the pack scheme when it starts; the themes' Source URIs need it.
            if (!UriParser.IsKnownScheme("pack"))
            {
                // Without this, a pack URI would not parse into the AbsolutePath used below; -1
                // means the scheme has no default port.
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }
        }

        private static readonly string[] StringKeys =
        {
            "Zalriren.Color.Ctrl.Fore", "TitileBackgroundColorOne", "TitileBackgroundColorTwo", "FontIcon",
            "ToolTipErrorTemplate", "AccentOpacity7", "ColumnTreeViewKey"
        };

        [Theory]
        [InlineData(ThemeTypes.Light)]
        [InlineData(ThemeTypes.Dark)]
        [InlineData(ThemeTypes.Blue)]
        public void ProvideTheme_SourceIsABamlThatHoldsEveryKey(ThemeTypes type)
        {
            var theme = new ZalrirenThemeProvider().ProvideTheme(type);
            Assert.Equal(type, theme.ThemeType);

            var assembly = typeof(ZalrirenThemeProvider).Assembly;
            var baml = new Dictionary<string, string>();
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    var bytes = new MemoryStream();
                    ((Stream)entry.Value).CopyTo(bytes);
                    // Latin-1 turns each byte into the char with the same value, so a length byte
                    // survives as a char and can be matched below.
                    baml[(string)entry.Key] = Encoding.Latin1.GetString(bytes.ToArray());
                }
            }

            // The theme and the dictionaries it merges, each named as "/Assembly;component/Path.xaml".
            var text = "";
            var pending = new Queue<string>(new[] { theme.Source.AbsolutePath });
            while (pending.Count > 0)
            {
                // A Source path such as "/Asm;component/Themes/Dark.xaml" gives group 1 "Asm" and
                // the resource key "themes/dark.baml". A path that does not match leaves group 1
                // empty, so the assertion fails.
                var match = Regex.Match(pending.Dequeue(), @"^/([\w.]+);component/([\w/]+)\.xaml$");
                Assert.Equal(assembly.GetName().Name, match.Groups[1].Value);
                // Lowercasing matches the keys read from .g.resources; an unknown name throws
                // KeyNotFoundException.
                var part = baml[match.Groups[2].Value.ToLowerInvariant() + ".baml"];
                text += part;
                foreach (Match merged in Regex.Matches(part, @"/[\w.]+;component/[\w/]+\.xaml"))
                {
                    pending.Enqueue(merged.Value);
                }
            }

            // The prefix is one char holding the UTF-8 byte count, so "FontIcon" is searched for
            // as char 8 followed by "FontIcon".
            var missing = KeyFields("ZalrirenColors").Concat(KeyFields("ZalrirenParameters")).Concat(StringKeys)
                .Where(key => !text.Contains((char)Encoding.UTF8.GetByteCount(key) + key)).ToList();
            Assert.Empty(missing);
        }

        /// <summary>
        /// The static key fields of a BaseControls key class, as the themes' x:Static names them.
        /// </summary>
        private static IEnumerable<string> KeyFields(string typeName)
        {
            // The DLL must sit in the test output folder; PEReader reads its metadata without
            // loading it.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZALRIREN.Framework.BaseControls.dll");
            using (var pe = new PEReader(File.OpenRead(path)))
            {
                var metadata = pe.GetMetadataReader();
                // Single throws when no type, or more than one type, has this name.
                var type = metadata.TypeDefinitions.Select(metadata.GetTypeDefinition)
                    .Single(t => metadata.GetString(t.Name) == typeName);
                // ToList runs the query before the using block disposes the reader; names starting
                // with "<" are skipped.
                return type.GetFields().Select(f => metadata.GetString(metadata.GetFieldDefinition(f).Name))
                    .Where(name => !name.StartsWith("<")).Select(name => "c:" + typeName + "." + name).ToList();
            }
        }
    }
}
