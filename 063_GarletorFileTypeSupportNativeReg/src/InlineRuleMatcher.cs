/*
 * Compiles the usable inline patterns once, then turns a paragraph into an ordered list of tokens
 * that the parser maps onto text, placeholders and tag pairs. Split scans from left to right. At
 * each step it compares the next non-empty match of every pattern with the next match of the
 * closing expression of the innermost open pair. That pair is kept on a stack together with the
 * index of its start token. A closed pair's end token takes its start token's rule, and start
 * tokens still open at the end are turned back into text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// Splits the text of a paragraph by the inline patterns into text and tags. At each place the earliest match wins
    /// (on a tie the end of the innermost open pair, then the pattern listed first); a start tag left without its end
    /// stays text. Patterns without an opening expression, and pairs without a closing one, are not used.
    /// </summary>
    internal class InlineRuleMatcher
    {
        public enum TokenKind
        {
            Text,
            Placeholder,
            StartTag,
            EndTag
        }

        public class Token
        {
            public Token(TokenKind kind, string value, InlineRule rule)
            {
                Kind = kind;
                Value = value;
                Rule = rule;
            }

            public TokenKind Kind { get; set; }

            public string Value { get; set; }

            public InlineRule Rule { get; }
        }

        /// <summary>
        /// Each entry holds the rule, its compiled opening expression, and its compiled closing
        /// expression or null for a placeholder. The entries keep the order the rules were given
        /// in, which decides ties between patterns.
        /// </summary>
        private readonly List<Tuple<InlineRule, Regex, Regex>> _rules = new List<Tuple<InlineRule, Regex, Regex>>();

        /// <exception cref="FileTypeSupportException">A pattern is not a valid regular expression.</exception>
        public InlineRuleMatcher(IEnumerable<InlineRule> rules)
        {
            // A null rule list gives a matcher with no patterns, so Split returns the whole text
            // as one text token.
            foreach (var rule in rules ?? Enumerable.Empty<InlineRule>())
            {
                var isPair = rule.TagType == InlineRule.TagTypeOption.Pair;
                if (string.IsNullOrEmpty(rule.OpeningDef) || (isPair && string.IsNullOrEmpty(rule.ClosingDef)))
                {
                    continue;
                }
                _rules.Add(Tuple.Create(rule, Build(rule.OpeningDef), isPair ? Build(rule.ClosingDef) : null));
            }
        }

        public List<Token> Split(string text)
        {
            var tokens = new List<Token>();
            var openPairs = new Stack<Tuple<int, Regex>>();
            var position = 0;
            while (position < text.Length)
            {
                // Only the innermost open pair can close here; the closers of outer pairs are not
                // searched until it closes. Because best starts as the closer and is replaced only
                // by a strictly earlier match, the closer wins a tie, and among the patterns the
                // first listed wins.
                var best = openPairs.Count > 0 ? FindNonEmpty(openPairs.Peek().Item2, text, position) : null;
                Tuple<InlineRule, Regex, Regex> bestRule = null;
                foreach (var rule in _rules)
                {
                    var match = FindNonEmpty(rule.Item2, text, position);
                    if (match != null && (best == null || match.Index < best.Index))
                    {
                        best = match;
                        bestRule = rule;
                    }
                }
                if (best == null)
                {
                    break;
                }
                if (best.Index > position)
                {
                    tokens.Add(new Token(TokenKind.Text, text.Substring(position, best.Index - position), null));
                }
                if (bestRule == null)
                {
                    // The index stored when the start tag was pushed gives the end token the same
                    // rule as its start.
                    tokens.Add(new Token(TokenKind.EndTag, best.Value, tokens[openPairs.Pop().Item1].Rule));
                }
                else if (bestRule.Item3 != null)
                {
                    openPairs.Push(Tuple.Create(tokens.Count, bestRule.Item3));
                    tokens.Add(new Token(TokenKind.StartTag, best.Value, bestRule.Item1));
                }
                else
                {
                    tokens.Add(new Token(TokenKind.Placeholder, best.Value, bestRule.Item1));
                }
                // FindNonEmpty never returns an empty match, so position always moves forward and
                // the loop ends.
                position = best.Index + best.Length;
            }
            if (position < text.Length)
            {
                tokens.Add(new Token(TokenKind.Text, text.Substring(position), null));
            }
            // Example: with a pair <b>…</b>, "a<b>x" gives Text "a", StartTag "<b>", Text "x".
            // Here the start token becomes text, and the adjacent text tokens are not merged.
            foreach (var unclosed in openPairs)
            {
                tokens[unclosed.Item1].Kind = TokenKind.Text;
            }
            return tokens;
        }

        private static Regex Build(string pattern)
        {
            // An invalid pattern surfaces as a FileTypeSupportException naming the pattern, so a
            // bad setting fails when the matcher is built, before any text is split.
            try
            {
                return new Regex(pattern, RegexOptions.CultureInvariant);
            }
            catch (ArgumentException e)
            {
                throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture,
                    "The inline pattern \"{0}\" is not a valid regular expression: {1}", pattern, e.Message));
            }
        }

        private static Match FindNonEmpty(Regex regex, string text, int position)
        {
            var match = regex.Match(text, position);
            // Skips empty matches, which patterns such as "a*" can give at any place. NextMatch
            // after an empty match moves on by one character, so the search still ends.
            while (match.Success && match.Length == 0)
            {
                match = match.NextMatch();
            }
            return match.Success ? match : null;
        }
    }
}
