/*
 * Turns the bracket markup set through the attached Markup property into nested inline elements of
 * a TextBlock. Each change clears the block and parses again, reading the lexer's tokens through a
 * token buffer. A recognised opening tag adds a span and pushes it on a stack, and a matching
 * closing tag pops it. Everything else is added as a run to the innermost open span.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Shows bracket-marked text in a TextBlock: [b] is bold, [color=X] colours, [size=N] sizes
    /// the text up to the matching closing tag. A tag it does not know stays as text.
    /// </summary>
    public static class MarkupText
    {
        public static readonly DependencyProperty MarkupProperty =
            DependencyProperty.RegisterAttached("Markup", typeof(string), typeof(MarkupText), new PropertyMetadata(null, OnMarkupChanged));

        public static string GetMarkup(DependencyObject obj)
        {
            return (string)obj.GetValue(MarkupProperty);
        }

        public static void SetMarkup(DependencyObject obj, string value)
        {
            obj.SetValue(MarkupProperty, value);
        }

        private static void OnMarkupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a TextBlock is rebuilt; on any other element the value is stored but nothing is
            // shown.
            if (!(d is TextBlock textBlock)) return;
            // Clearing comes before the empty check, so setting null or an empty string empties
            // the block.
            textBlock.Inlines.Clear();
            var text = e.NewValue as string;
            if (string.IsNullOrEmpty(text)) return;

            // The open tags, keyed by lower-case name; tags still open at the end simply enclose
            // the remaining text.
            var open = new Stack<KeyValuePair<string, Span>>();
            var tokens = new TokenBuffer(new Lexer(text));
            for (var token = tokens.LookAhead(1); token.TokenType != Token.End.TokenType; tokens.Consume(), token = tokens.LookAhead(1))
            {
                // New inlines go into the innermost open span, which is how tags nest: in
                // '[b]x[color=Red]y[/color][/b]', y lands in a red span inside the bold one.
                var inlines = open.Count == 0 ? textBlock.Inlines : open.Peek().Value.Inlines;
                if (token.TokenType == Lexer.OpenTag && TryCreateSpan(token.Value, out var name, out var span))
                {
                    inlines.Add(span);
                    open.Push(new KeyValuePair<string, Span>(name, span));
                }
                else if (token.TokenType == Lexer.CloseTag && open.Count > 0 && open.Peek().Key == token.Value.Trim().ToLowerInvariant())
                {
                    // A closing tag pops only when it names the innermost open tag; '[b]x[/color]'
                    // keeps the bold span open and shows '[/color]' as text.
                    open.Pop();
                }
                else
                {
                    // The lexer stripped the brackets and slash, so an unrecognised tag is rebuilt
                    // with them and shown as text.
                    var value = token.TokenType == Lexer.OpenTag ? $"[{token.Value}]"
                        : token.TokenType == Lexer.CloseTag ? $"[/{token.Value}]" : token.Value;
                    inlines.Add(new Run(value));
                }
            }
        }

        private static bool TryCreateSpan(string tag, out string name, out Span span)
        {
            // The split is on the first '=' only: '[color=#FF0000]' gives the name 'color' and the
            // value '#FF0000', and quotes around the value are trimmed.
            var parts = tag.Split(new[] { '=' }, 2);
            name = parts[0].Trim().ToLowerInvariant();
            var value = parts.Length > 1 ? parts[1].Trim().Trim('"') : null;
            // The span stays null for an unknown name, a missing value, or a colour or size that
            // does not parse, such as '[size=abc]', and the caller then shows the tag as text.
            span = null;
            if (name == "b")
            {
                span = new Bold();
            }
            else if (name == "color" && value != null && new BrushConverter().IsValid(value))
            {
                span = new Span { Foreground = (Brush)new BrushConverter().ConvertFromInvariantString(value) };
            }
            else if (name == "size" && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var size))
            {
                // The size is parsed with the invariant culture, so '[size=12.5]' reads the same
                // in every locale.
                span = new Span { FontSize = size };
            }
            return span != null;
        }
    }
}
