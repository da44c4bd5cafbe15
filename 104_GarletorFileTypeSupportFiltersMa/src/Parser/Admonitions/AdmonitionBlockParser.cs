/*
 * Recognises admonition blocks in two forms. The first is a header of exactly three '!' followed
 * by a type, optional classes and an optional quoted title, with a body made of the code-indented
 * lines after it. The second is a ':::' fence with a type, with a body that runs until a closing
 * ':::' line. TryOpen matches the header against the regexes, stores the type, classes and title
 * on an AdmonitionBlock and keeps the header line out of the block's content. TryContinue then
 * sends each later line to the indented or fenced handler according to the block's IsFenced flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Markdig.Parsers;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Markdig.Helpers;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions
{
    internal class AdmonitionBlockParser : BlockParser
    {
        /// <summary>
        /// An opening run and a closing fence must both be exactly this many characters long;
        /// CanOpen and IsClosingFence compare for equality, so a run of two or four is rejected.
        /// </summary>
        public static readonly int OpeningCharactersAmountRequired = 3;

        /// <summary>
        /// Extracts the type, classes and title from the admonition header.
        /// </summary>
        public static readonly Regex IndentedAdmonitionWithTitleRegex = new Regex(@"^(!!!)(\s)*(\S+)\s+((\S+)\s+)*""([^""]+)""\s*$");
        /// <summary>
        /// Used when no quoted title is present. Group 4 repeats once per class, and each capture
        /// keeps its trailing whitespace: "!!! note warn wide" gives the type note and the captures
        /// "warn " and "wide".
        /// </summary>
        public static readonly Regex IndentedAdmonitionWithoutTitleRegex = new Regex(@"^(!!!)(\s)*(\S+)\s+((\S+)(\s+|$))*$");
        /// <summary>
        /// This pattern has only three groups, so for a fenced header Groups[6] is an unsuccessful
        /// group and Title comes out empty.
        /// </summary>
        public static readonly Regex FencedAdmonitionRegex = new Regex(@"^(:::)(\s)*(\S+)\s*$");

        public AdmonitionBlockParser()
        {
            // '!' starts the indented form and ':' the fenced form; IsFenced is later derived from
            // which of the two opened the block.
            OpeningCharacters = new[] { '!', ':'};
        }

        public override BlockState TryOpen(BlockProcessor processor)
        {
            if (!CanOpen(processor))
            {
                return BlockState.None;
            }

            // The titled indented pattern is tried first, then the untitled one, then the fenced
            // one; the first non-empty collection wins.
            var matchCollection = GetMatchCollection(processor.Line.ToString());

            if (matchCollection.Count == 0)
            {
                return BlockState.None;
            }

            // Only the first match is used. Group 2 captures once per whitespace character, so
            // '!!!  tip "Hint"' gives NumberOfSpacesAfterOpening 2, type tip and title Hint.
            var match = matchCollection[0];
            var admonitionBlock = new AdmonitionBlock(this)
            {
                Lines = new StringLineGroup(1),
                OpeningCharacter = processor.Line.CurrentChar,
                Column = processor.Column,
                NumberOfSpacesAfterOpening = match.Groups[2].Captures.Count,
                Type = match.Groups[3].Value,
                CssClasses = GetCssClasses(match),
                Title = match.Groups[6].Value.Trim('"'),
                ProcessInlines = true,
                NewLine = NewLine.LineFeed,
                IsFenced = processor.Line.CurrentChar == ':'
            };

            processor.NewBlocks.Push(admonitionBlock);

            // ContinueDiscard keeps the new block open while leaving the header line out of its
            // Lines.
            return BlockState.ContinueDiscard;
        }

        public override BlockState TryContinue(BlockProcessor processor, Block block)
        {
            var admonition = (AdmonitionBlock)block;

            return admonition.IsFenced ? 
                TryContinueForFencedAdmonition(processor, admonition) :
                TryContinueForIndentedAdmonition(processor, admonition);
        }

        public BlockState TryContinueForIndentedAdmonition(BlockProcessor processor, AdmonitionBlock admonitionBlock)
        {
            var stringSlice = processor.Line;

            // A line without code indentation ends the indented admonition; None closes the block
            // without consuming the line, so other parsers can still take it.
            if (!processor.IsCodeIndent)
            {
                return BlockState.None;
            }

            // The slice is a local copy; its line ending is set to LF before AppendLine stores it
            // in the block with trivia tracking on.
            stringSlice.NewLine = NewLine.LineFeed;
            admonitionBlock.AppendLine(ref stringSlice, processor.Column, processor.LineIndex, processor.Line.Start, true);

            return BlockState.ContinueDiscard;
        }

        public BlockState TryContinueForFencedAdmonition(BlockProcessor processor, AdmonitionBlock admonitionBlock)
        {
            processor.Line.NewLine = NewLine.LineFeed;
            // The counting and trimming below act on this copy, so processor.Line is not advanced
            // when the line turns out to be content.
            var currentLine = processor.Line;
            var closingCount = currentLine.CountAndSkipCharacter(admonitionBlock.OpeningCharacter);
            var c = currentLine.CurrentChar;
            var start = currentLine.Start;
            // Per Markdig's StringSlice trims, trimmed is true when only whitespace is left after
            // the fence characters; TrimEnd runs only if TrimStart did not already report that.
            var trimmed = currentLine.TrimStart() || currentLine.TrimEnd();

            if (IsClosingFence(processor, closingCount, c, trimmed))
            {
                // Only accept fenced code block closing format if the number of opening chars match the required amount of chars
                admonitionBlock.UpdateSpanEnd(start - 1);
                // BreakDiscard closes the admonition and keeps the fence line out of its content.
                return BlockState.BreakDiscard;
            }

            // For a content line, the column is reset to where the indentation began so its
            // leading spaces are kept, and Continue lets the processor add the line to the block.
            processor.GoToColumn(processor.ColumnBeforeIndent);
            return BlockState.Continue;
        }

        /// <summary>
        /// All four conditions must hold: exactly three fence characters, no code indent, end of
        /// line or whitespace right after the run, and nothing but whitespace after that. For
        /// example ':::' closes the block, while '::: x' fails the last check.
        /// </summary>
        private static bool IsClosingFence(BlockProcessor processor, int closingCount, char currentCharacter, bool trimmed)
        {
            return ((((OpeningCharactersAmountRequired - closingCount == 0)
                                    && !processor.IsCodeIndent) &&
                                    (currentCharacter == 0 || CharHelper.IsWhitespace(currentCharacter))) &&
                                    trimmed);
        }

        private bool CanOpen(BlockProcessor processor)
        {
            if (processor.IsCodeIndent)
            {
                return false;
            }

            var line = processor.Line;
            var currentCharacter = line.CurrentChar;

            if (!HasOpeningCharacter(currentCharacter))
            {
                return false;
            }

            // The run of the opening character counted from the start of the line must be exactly
            // OpeningCharactersAmountRequired long.
            return line.CountConsecutiveCharacterFromStart(currentCharacter) == OpeningCharactersAmountRequired;
        }

        private static IEnumerable<string> GetCssClasses(Match admonitionHeader)
        {
            // Classes are read from group 4 only when group 2 captured whitespace after the
            // opener; the result is a lazy sequence over the match's captures.
            return HasCssClasses(admonitionHeader) ? 
                admonitionHeader.Groups[4].Captures.Cast<Capture>().Select(c => c.Value) :
                Enumerable.Empty<string>();
        }

        private static bool HasCssClasses(Match admonitionHeader)
        {
            return admonitionHeader.Groups[2].Captures.Count > 0;
        }

        private static MatchCollection GetMatchCollection(string line)
        {
            var matches = IndentedAdmonitionMatches(line);
            return matches.Count > 0 ? matches : FencedAdmonitionRegex.Matches(line);
        }

        private static MatchCollection IndentedAdmonitionMatches(string line)
        {
            var withTitle = IndentedAdmonitionWithTitleRegex.Matches(line);
            return withTitle.Count > 0 ? withTitle : IndentedAdmonitionWithoutTitleRegex.Matches(line);
        }
    }
}
