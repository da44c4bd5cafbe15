/*
 * Splits each run of adjacent text items in a paragraph's source and target into plain text pieces
 * and emoji placeholder tags, then passes the paragraph on. Process walks a container, collects
 * consecutive IText items and recurses into locked content and nested containers. It hands each
 * run to HandleConsecutiveITexts, which joins the run's text, matches it with
 * EmojiRecognitionRegex, inserts new items at the run's first position and then removes the
 * originals. Each placeholder keeps the matched emoji as its text equivalent and carries the
 * GARLETOR:Emoji metadata flag that the removal and writer processors look for.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors.Emoji
{
    public class EmojiParserProcessor : AbstractBilingualContentProcessor
    {
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            Process(paragraphUnit.Source);
            Process(paragraphUnit.Target);

            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void Process(IAbstractMarkupDataContainer container)
        {
            var iTexts = new List<IText>();

            // The loop works on a snapshot because runs are rewritten in place in this same
            // container while it is being walked.
            var all = container.ToList();
            foreach (IAbstractMarkupData abstractMarkupData in all)
            {
                if (abstractMarkupData is IText iText)
                {
                    iTexts.Add(iText);
                }
                else
                {
                    // Any non-text item ends the current run, so joined text never spans a tag or
                    // a container boundary.
                    if (iTexts.Count > 0)
                    {
                        HandleConsecutiveITexts(iTexts);
                        iTexts.Clear();
                    }

                    if (abstractMarkupData is ILockedContent lockedContent)
                    {
                        Process(lockedContent.Content);
                    }
                    else if (abstractMarkupData is IAbstractMarkupDataContainer markupContainer)
                    {
                        Process(markupContainer);
                    }
                }
            }

            // Flushes a run that reaches the end of the container.
            if (iTexts.Count > 0)
            {
                HandleConsecutiveITexts(iTexts);
                iTexts.Clear();
            }
        }

        private void HandleConsecutiveITexts(List<IText> consecutiveITexts)
        {
            if (consecutiveITexts.Count == 0) return;

            MatchCollection matchCollection;
            string text;

            // A single text without emoji is left untouched, but a run of several texts is always
            // rebuilt, even with no match, so it is merged into one text item.
            if (consecutiveITexts.Count == 1)
            {
                var onlyText = consecutiveITexts[0];

                text = onlyText.Properties.Text;
                matchCollection = EmojiConstants.EmojiRecognitionRegex.Matches(text);

                // if no emoji found in the text, there's nothing to do
                if (matchCollection.Count == 0)
                {
                    return;
                }
            }
            else
            {
                var combinedText = new StringBuilder();
                foreach (var iText in consecutiveITexts)
                {
                    combinedText.Append(iText.Properties.Text);
                }

                text = combinedText.ToString();
                matchCollection = EmojiConstants.EmojiRecognitionRegex.Matches(text);
            }

            // New items go in before the first original text, and the originals are removed
            // afterwards, so the replacements end up in the run's place.
            var parent = consecutiveITexts[0].Parent;
            var insertIdx = consecutiveITexts[0].IndexInParent;

            var currentIdx = 0;
            foreach (Match match in matchCollection)
            {
                // For example, if "Hi!" with an emoji after "Hi" matches at index 2, this inserts
                // text "Hi", then the placeholder, then the trailing "!" below. Adjacent matches
                // insert no empty text between them.
                if (match.Index > currentIdx)
                {
                    var subStr = text.Substring(currentIdx, match.Index - currentIdx);
                    parent.Insert(insertIdx, CreateText(subStr));
                    insertIdx++;
                }

                parent.Insert(insertIdx, CreatePlaceholder(match.Value));
                insertIdx++;

                // Moves past the match so the next gap starts right after it.
                currentIdx = match.Index + match.Length;
            }

            // Keeps the text after the last match, or the whole joined text when nothing matched.
            if (currentIdx < text.Length)
            {
                parent.Insert(insertIdx, CreateText(text.Substring(currentIdx)));
            }

            foreach (var consecutiveIText in consecutiveITexts)
            {
                consecutiveIText.RemoveFromParent();
            }
        }

        private IText CreateText(string content)
        {
            return ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(content));
        }

        private IPlaceholderTag CreatePlaceholder(string emoji)
        {
            var properties = PropertiesFactory.CreatePlaceholderTagProperties(emoji);
            properties.TagContent = "emoji";
            properties.DisplayText = "emoji";
            // The removal and writer processors find emoji tags only by this flag, and the writer
            // restores the emoji from TextEquivalent.
            properties.SetMetaData("GARLETOR:Emoji", bool.TrueString);
            properties.SegmentationHint = SegmentationHint.IncludeWithText;
            properties.TextEquivalent = emoji;
            return ItemFactory.CreatePlaceholderTag(properties);
        }
    }
}
