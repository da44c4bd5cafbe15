/*
 * Splits a Word paragraph into sentence pairs with a three-state walk over its direct child
 * elements. A start mark with index "0" opens the source, a middle mark switches to the target and
 * gives the match value, and a close mark with index "0" ends the pair. Runs met outside a segment
 * are gathered as text and handed to the previous pair when the next start mark comes. Footnote
 * and endnote ids are then taken from the whole paragraph tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    /// <summary>
    /// Reads the segments of a Word paragraph: the elements between a start mark and the middle mark are the
    /// source, those up to the close mark the target, and the middle mark gives the match value. The text between
    /// one segment and the next is kept with the first (its external text).
    /// </summary>
    internal static class ParagraphParser
    {
        /// <summary>
        /// Which part of a segment the walk is in; it moves Outside, then Source, then Target, and
        /// back to Outside.
        /// </summary>
        private enum State
        {
            Outside,
            Source,
            Target
        }

        /// <summary>
        /// A paragraph with at least one segment.
        /// </summary>
        public static bool IsTranslatableParagraph(Paragraph paragraph)
        {
            // Elements sees only runs directly under the paragraph, so a start mark nested deeper
            // does not make the paragraph translatable.
            return paragraph.Elements<Run>().Any(run => OpenXmHelper.IsStartMark(run, out var index) && index == "0");
        }

        public static ISegmentedParagraph Parse(Paragraph paragraph, IBilingualWordParser parser)
        {
            // Missing document properties or language give a null target language rather than an
            // exception.
            var targetLanguage = parser.DocumentProperties?.TargetLanguage?.IsoAbbreviation;
            var segmentedParagraph = new SegmentedParagraph(targetLanguage, parser.StylesManager?.GetParagraphFormatting(paragraph.ParagraphProperties));
            var state = State.Outside;
            var source = new List<OpenXmlElement>();
            var target = new List<OpenXmlElement>();
            var externalText = new StringBuilder();
            byte matchValue = 0;
            SentencePair lastPair = null;
            foreach (var element in paragraph.ChildElements)
            {
                var run = element as Run;
                // The branch order matters: a mark met in the wrong state falls through to the
                // collecting branches, so a start mark inside a source is added to the source as a
                // plain element.
                if (state == State.Outside && run != null && OpenXmHelper.IsStartMark(run, out var startIndex) && startIndex == "0")
                {
                    if (lastPair != null)
                    {
                        // The text after a pair is stored only here, when another segment starts,
                        // so text after the last segment of the paragraph is stored on no pair.
                        lastPair.ExternalText = externalText.ToString();
                    }
                    // The same two lists are reused for every segment of the paragraph.
                    source.Clear();
                    state = State.Source;
                }
                else if (state == State.Source && run != null && OpenXmHelper.IsMiddleMark(run, out matchValue))
                {
                    target.Clear();
                    state = State.Target;
                }
                else if (state == State.Target && run != null && OpenXmHelper.IsCloseMark(run, out var closeIndex) && closeIndex == "0")
                {
                    // The new pair becomes the owner of any outside text that follows. Clearing
                    // the text here means only text after this close mark is counted.
                    lastPair = AddSentencePair(segmentedParagraph, source, target, matchValue);
                    externalText.Clear();
                    state = State.Outside;
                }
                else if (state == State.Source)
                {
                    source.Add(element);
                }
                else if (state == State.Target)
                {
                    target.Add(element);
                }
                else if (lastPair != null && run != null)
                {
                    if (externalText.Length == 0)
                    {
                        // The path of the first outside run is kept, so that the external text can
                        // be found again in the document.
                        lastPair.ExternalElementStartPath = OpenXmHelper.GetElementPath(run);
                    }
                    externalText.Append(OpenXmHelper.GetText(run));
                }
            }
            // Descendants also finds references that sit inside segments or nested elements. A
            // reference without an id adds null.
            foreach (var reference in paragraph.Descendants<FootnoteReference>())
            {
                segmentedParagraph.AddFootnoteID(reference.Id?.Value.ToString());
            }
            foreach (var reference in paragraph.Descendants<EndnoteReference>())
            {
                segmentedParagraph.AddEndnoteID(reference.Id?.Value.ToString());
            }
            return segmentedParagraph;
        }

        private static SentencePair AddSentencePair(SegmentedParagraph segmentedParagraph, List<OpenXmlElement> source, List<OpenXmlElement> target, byte matchValue)
        {
            var sourceSentence = new Sentence(source, true);
            var targetSentence = new Sentence(target, false);
            segmentedParagraph.AddSentencePair(sourceSentence, targetSentence);
            // This relies on AddSentencePair appending at the end of SentencePairs.
            var pair = segmentedParagraph.SentencePairs.Last();
            pair.MatchValue = matchValue;
            // The run properties of each side go with the pair, so its plain text is written with them again.
            pair.SetMetaData(Sentence.SourceRunPropertiesKey, sourceSentence.OwnRunProperties?.OuterXml ?? string.Empty);
            pair.SetMetaData(Sentence.TargetRunPropertiesKey, targetSentence.OwnRunProperties?.OuterXml ?? string.Empty);
            return pair;
        }
    }
}
