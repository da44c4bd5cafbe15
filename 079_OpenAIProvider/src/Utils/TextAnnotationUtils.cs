/*
 * Appends text to a markup container and wraps the glossary terms found in it in numbered
 * terminology annotations. TryAddTextMarkup merges the text into a trailing text node when there
 * is one and otherwise hands it to AddTerminology. AddTerminology finds case-insensitive matches
 * for each distinct term, drops overlapping matches, then adds plain and annotated runs in text
 * order. The counter passed by reference is shared across calls, so annotation numbers keep rising
 * over a whole segment.
 */
using MideLix.BcmLite;
using MideLix.BcmLite.Annotations;
using Drarovex.Terminology.API.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace OpenAI.Provider.Utils
{
    public static class TextAnnotationUtils
    {
        public static void TryAddTextMarkup(MarkupDataContainer container, string text, ref int index, List<TermEntry> termEntries)
        {
            
            // Null or empty text adds nothing.
            if (!string.IsNullOrEmpty(text))
            {
                if (container.Children.Count > 0 && container.Children.LastOrDefault() is TextMarkup last)
                {
                    // Merged text skips term detection, so terms inside the appended text get no
                    // annotation.
                    last.Text += text;
                }
                else
                {
                    AddTerminology(text, ref index, container, termEntries);
                }
            }
        }


        // Function to add terminology annotations to the text 
        public static void AddTerminology(string text, ref int index, MarkupDataContainer container, List<TermEntry> termEntries)
        {
            // Terms that differ only in case collapse into one search, for example "API" and
            // "api".
            var allTerms = termEntries
                .Where(te => te.Terms != null)
                .SelectMany(te => te.Terms)
                .Select(t => t.Text)
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .ToList();
           
            var matches = new List<(int Index, int Length, string Value)>();

            foreach (var term in allTerms)
            {
                var escapedTerm = Regex.Escape(term);
                // Escaping makes the term match literally, so "C++" finds the text "C++" and is
                // not read as a pattern.
                foreach (Match match in Regex.Matches(text, escapedTerm, RegexOptions.IgnoreCase))
                {
                    matches.Add((match.Index, match.Length, match.Value));
                }
            }

            // Remove overlapping matches: keep earliest, longest first
            var filteredMatches = new List<(int Index, int Length, string Value)>();
            // Sorting by start position, with longer matches first at the same start, lets the
            // loop below keep the longest match.
            matches = matches
                .OrderBy(m => m.Index)
                .ThenByDescending(m => m.Length)
                .ToList();

            int lastIndex = -1;
            foreach (var match in matches)
            {
                // A match is kept only if it starts after the last kept match ends. Example: in
                // "data base server", "data base" (0, 9) is kept with lastIndex 8, and "base
                // server" (5, 11) is dropped.
                if (match.Index > lastIndex)
                {
                    filteredMatches.Add(match);
                    // Inclusive end position of the match just kept.
                    lastIndex = match.Index + match.Length - 1;
                }
            }

            int unmatchedIndex = 0;
            foreach (var (Index, Length, Value) in filteredMatches)
            {
                // Add unmatched text before this match
                if (Index > unmatchedIndex)
                {
                    // Adds the gap between the previous match and this one. Example: in "Open the
                    // data base", the match at 9 first adds "Open the ".
                    string unmatchedText = text.Substring(unmatchedIndex, Index - unmatchedIndex);
                    container.Add(new TextMarkup { Text = unmatchedText });
                }

                // Add matched terminology
                string termText = text.Substring(Index, Length);
                // Takes the current counter value as the annotation id and then advances it for
                // the next one.
                var termMarkup = new TerminologyAnnotationContainer(index++);
                termMarkup.Add(new TextMarkup { Text = termText });
                container.Add(termMarkup);

                unmatchedIndex = Index + Length;
            }

            // Add any remaining unmatched text
            if (unmatchedIndex < text.Length)
            {
                // With no matches at all, the whole text becomes a single text node here.
                string remainingText = text.Substring(unmatchedIndex);
                container.Add(new TextMarkup { Text = remainingText });
            }
        }

        /// <summary>
        /// Older variant that neither removes duplicate terms nor drops overlapping matches; its
        /// matches are only sorted by start position.
        /// </summary>
        private static void AddTerminologyLegacy(string text, ref int index, MarkupDataContainer container, List<TermEntry> termEntries)
        {
            // Extract all terms from TermEntries
            var allTerms = termEntries
                .Where(te => te.Terms != null)
                .SelectMany(te => te.Terms);

            var matches = new List<(int Index, int Length, string Value)>();

            foreach (var term in allTerms)
            {
                var escapedTerm = Regex.Escape(term.Text);
                foreach (Match match in Regex.Matches(text, escapedTerm, RegexOptions.IgnoreCase))
                {
                    matches.Add((match.Index, match.Length, match.Value));
                }
            }

            // Sort matches by index
            matches = matches.OrderBy(m => m.Index).ToList();

            int unmatchedIndex = 0;
            foreach (var (Index, Length, Value) in matches)
            {
                // Add unmatched text before this match
                if (Index > unmatchedIndex)
                {
                    string unmatchedText = text.Substring(unmatchedIndex, Index - unmatchedIndex);
                    container.Add(new TextMarkup { Text = unmatchedText });
                }

                // Add matched terminology
                string termText = text.Substring(Index, Length);
                var termMarkup = new TerminologyAnnotationContainer(index++);
                termMarkup.Add(new TextMarkup { Text = termText });
                container.Add(termMarkup);

                // Update the unmatched index to continue after this match
                unmatchedIndex = Index + Length;
            }

            // Add any remaining unmatched text after the last match
            if (unmatchedIndex < text.Length)
            {
                string remainingText = text.Substring(unmatchedIndex);
                container.Add(new TextMarkup { Text = remainingText });
            }
        }
    }
}
