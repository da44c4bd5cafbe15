/*
 * Strips emoji from a paragraph's source and target, both from plain text and as flagged
 * placeholder tags, and raises a warning once per file. Process walks each container recursively
 * and uses RemoveEmojis to cut the regex matches out of every text. It collects texts left empty,
 * and placeholders carrying the GARLETOR:Emoji flag, for removal once the loop ends.
 * SetFileProperties resets _messageReported, so the warning can be raised again for the next file.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors.Emoji
{
    public class EmojiRemovalProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Set by the first report so that later removals in the same file stay silent.
        /// </summary>
        private bool _messageReported;

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            _messageReported = false;
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            Process(paragraphUnit.Source);
            Process(paragraphUnit.Target);

            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void Process(IAbstractMarkupDataContainer container)
        {
            List<IAbstractMarkupData> toRemove = new List<IAbstractMarkupData>();
            // Removals are deferred to toRemove because this loop enumerates the live container.
            foreach (IAbstractMarkupData abstractMarkupData in container)
            {
                if (abstractMarkupData is IText iText)
                {
                    string parsedText = RemoveEmojis(iText.Properties.Text);
                    // A text made only of emoji, or one that was already empty, is removed rather
                    // than kept with blank content.
                    if (string.IsNullOrEmpty(parsedText))
                    {
                        toRemove.Add(iText);
                    }
                    else
                    {
                        iText.Properties.Text = parsedText;
                    }
                }
                else if (abstractMarkupData is IPlaceholderTag placeholderTag)
                {
                    // Matches the flag set by EmojiParserProcessor, so only its placeholders are
                    // dropped and other placeholders stay.
                    if (placeholderTag.Properties.GetMetaData("GARLETOR:Emoji") == bool.TrueString)
                    {
                        ReportMessage();
                        toRemove.Add(placeholderTag);
                    }
                }
                else if (abstractMarkupData is ILockedContent lockedContent)
                {
                    Process(lockedContent.Content);
                }
                else if (abstractMarkupData is IAbstractMarkupDataContainer markupContainer)
                {
                    Process(markupContainer);
                }
            }

            foreach (var abstractMarkupData in toRemove)
            {
                abstractMarkupData.RemoveFromParent();
            }
        }

        private string RemoveEmojis(string text)
        {
            // find all emojis
            MatchCollection matchCollection = EmojiConstants.EmojiRecognitionRegex.Matches(text);
            // if no emoji found in the text, there's nothing to do
            if (matchCollection.Count == 0)
            {
                return text;
            }

            // at this point, we know we have removed at least one emoji
            ReportMessage();

            // rebuild the text without the emojis
            var textBuilder = new StringBuilder();
            var currentIdx = 0;
            // Only the gaps between matches are copied. For example, two adjacent matches leave no
            // gap, because the second match's Index equals currentIdx.
            foreach (Match match in matchCollection)
            {
                if (match.Index > currentIdx)
                {
                    var t = text.Substring(currentIdx, match.Index - currentIdx);
                    textBuilder.Append(t);
                }

                currentIdx = match.Index + match.Length;

            }

            // Keeps whatever follows the last emoji.
            if (currentIdx < text.Length)
            {
                textBuilder.Append(text.Substring(currentIdx));
            }

            return textBuilder.ToString();
        }

        private void ReportMessage()
        {
            // Only the first call in a file reports; the rest are no-ops until SetFileProperties
            // resets the flag.
            if (!_messageReported)
            {
                _messageReported = true;
                MessageReporter.ReportMessage(this, "EmojiRemovalProcessor", ErrorLevel.Warning, StringResources.EmojisWereRemovedWarning, null);
            }
        }
    }
}
