/*
 * Cuts a string into text, placeholders, content pieces and start and end tags, using each rule's
 * start regex and, for tag pairs, its end regex. Split searches from the current position for the
 * earliest match among the end regex of the innermost open pair and all the start regexes, emits
 * the text before it and the matched piece, and moves past it. Open pairs sit on a stack so that
 * each end tag is tied to its start; starts left open at the end become text, and neighbouring
 * text pieces are joined.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Splits text by the embedded content rules into text and the tags it becomes.
    /// </summary>
    internal class EmbeddedContentMatcher
    {
        /// <summary>
        /// The metadata key that keeps the text a tag was made of (the end tag's own on the end tag).
        /// </summary>
        public const string OriginalContentKey = "OriginalEmbeddedContent";

        /// <summary>
        /// Each rule paired with [start regex, end regex]; the constructor drops a rule without a
        /// start regex, and a tag pair rule without an end regex.
        /// </summary>
        private readonly List<KeyValuePair<MatchRule, Regex[]>> _rules;

        public EmbeddedContentMatcher(IEnumerable<MatchRule> rules)
        {
            _rules = rules
                .Select(rule => new KeyValuePair<MatchRule, Regex[]>(rule, new[] { rule.BuildStartTagRegex(), rule.BuildEndTagRegex() }))
                .Where(pair => pair.Value[0] != null && (pair.Key.TagType != MatchRule.TagTypeOption.TagPair || pair.Value[1] != null))
                .ToList();
        }

        public bool HasRules => _rules.Count > 0;

        /// <summary>
        /// The pieces of the text, or null when no rule matches it. At each place the earliest match wins (on a tie,
        /// the end of the open tag pair, then the rule listed first); a start tag left without its end stays text.
        /// </summary>
        public List<EmbeddedContentToken> Split(string text)
        {
            // Empty text or no rules gives null, the same answer as text that no rule matches.
            if (string.IsNullOrEmpty(text) || _rules.Count == 0)
            {
                return null;
            }
            var tokens = new List<EmbeddedContentToken>();
            // Each entry holds the index in tokens of a start tag and the end regex of its rule.
            var openPairs = new Stack<KeyValuePair<int, Regex>>();
            var position = 0;
            while (position < text.Length)
            {
                Match best = null;
                MatchRule bestRule = null;
                if (openPairs.Count > 0)
                {
                    // Trace with one pair rule "<b>" / "</b>" on "a<b>c</b>d": "<b>" at 1 gives
                    // Text "a" and a start tag; at 4 only the end regex matches, at 5, giving Text
                    // "c" and an end tag; from 9 nothing matches, so "d" is added as text after
                    // the loop.
                    best = FindNonEmpty(openPairs.Peek().Value, text, position);
                }
                foreach (var rule in _rules)
                {
                    var match = FindNonEmpty(rule.Value[0], text, position);
                    if (match != null && (best == null || match.Index < best.Index))
                    {
                        best = match;
                        bestRule = rule.Key;
                    }
                }
                // With no match the loop stops, and the rest of the text is added as one text
                // piece below.
                if (best == null)
                {
                    break;
                }
                if (best.Index > position)
                {
                    tokens.Add(EmbeddedContentToken.Text(text.Substring(position, best.Index - position)));
                }
                // No rule chosen means the open pair's end regex won.
                if (bestRule == null)
                {
                    var start = tokens[openPairs.Pop().Key];
                    tokens.Add(new EmbeddedContentToken(EmbeddedContentTokenKind.EndTag, best.Value, start.Rule));
                }
                else if (bestRule.TagType == MatchRule.TagTypeOption.TagPair)
                {
                    // The pushed index is the position the start tag is about to take in tokens;
                    // the end regex is found by comparing rule references.
                    openPairs.Push(new KeyValuePair<int, Regex>(tokens.Count, _rules.First(rule => rule.Key == bestRule).Value[1]));
                    tokens.Add(new EmbeddedContentToken(EmbeddedContentTokenKind.StartTag, best.Value, bestRule));
                }
                else
                {
                    // Content rules make content pieces; every other rule that is not a tag pair
                    // makes a placeholder.
                    var kind = bestRule.TagType == MatchRule.TagTypeOption.Content ? EmbeddedContentTokenKind.Content : EmbeddedContentTokenKind.Placeholder;
                    tokens.Add(new EmbeddedContentToken(kind, best.Value, bestRule));
                }
                // FindNonEmpty returns only matches of length one or more, so position grows on
                // each pass and the loop ends.
                position = best.Index + best.Length;
            }
            if (position < text.Length)
            {
                tokens.Add(EmbeddedContentToken.Text(text.Substring(position)));
            }
            foreach (var unclosed in openPairs)
            {
                // A start tag with no end becomes text of the same value; what followed it stays
                // as it was.
                tokens[unclosed.Key] = EmbeddedContentToken.Text(tokens[unclosed.Key].Value);
            }
            var merged = MergeText(tokens);
            // A result that is one text piece (for instance only an unclosed start tag merged with
            // its neighbours) counts as no match.
            return merged.Count == 1 && merged[0].Kind == EmbeddedContentTokenKind.Text ? null : merged;
        }

        private static Match FindNonEmpty(Regex regex, string text, int position)
        {
            var match = regex.Match(text, position);
            // Empty matches, as a pattern like "x*" gives at every position, are skipped for the
            // next match.
            while (match.Success && match.Length == 0)
            {
                match = match.NextMatch();
            }
            return match.Success ? match : null;
        }

        private static List<EmbeddedContentToken> MergeText(List<EmbeddedContentToken> tokens)
        {
            var merged = new List<EmbeddedContentToken>();
            foreach (var token in tokens)
            {
                var last = merged.Count > 0 ? merged[merged.Count - 1] : null;
                if (token.Kind == EmbeddedContentTokenKind.Text && last != null && last.Kind == EmbeddedContentTokenKind.Text)
                {
                    // Two neighbouring text pieces become one holding both values in order.
                    merged[merged.Count - 1] = EmbeddedContentToken.Text(last.Value + token.Value);
                }
                else
                {
                    merged.Add(token);
                }
            }
            return merged;
        }
    }
}
