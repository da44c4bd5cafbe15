/*
 * Turns emoji in each paragraph unit into placeholder tags as the unit passes through the
 * bilingual content pipeline. The EmojiParserProcessor handles the unit first. Then every
 * placeholder already flagged as an emoji, in source and target and inside locked or nested
 * content, gets its text equivalent copied into "OriginalText" metadata. After that, runs of
 * adjacent text items are joined, scanned for colon-delimited short codes such as ":smile:", and
 * rebuilt as text pieces with one placeholder per code. SetFileProperties must run before
 * ProcessParagraphUnit, because it creates the inner processor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser
{
    class MarkdownEmojiParserProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Matches a colon, one or more letters, digits, '-', '+' or '_', then a colon. ":+1:" and
        /// ":thumbs_up:" match, but ": smile:" does not because of the space.
        /// </summary>
        private static readonly Regex EmojiShortCodeRegex = new Regex(@":[-a-zA-Z0-9+_]+:",
            RegexOptions.Compiled);
        /// <summary>
        /// Stays null until SetFileProperties runs, so ProcessParagraphUnit depends on that call
        /// coming first.
        /// </summary>
        private EmojiParserProcessor _emojiCharactersProcessor;

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            // A new inner processor is built for each file and given this processor's ItemFactory,
            // so the items it creates come from the same factory.
            _emojiCharactersProcessor = new EmojiParserProcessor
            {
                ItemFactory = ItemFactory
            };
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _emojiCharactersProcessor.ProcessParagraphUnit(paragraphUnit);

            // Collected before the short-code pass below, so placeholders created from short codes
            // keep the short code as their OriginalText instead of having it replaced by the emoji
            // character.
            var allEmojiPlaceholders = FindAllEmojiPlaceholders(paragraphUnit);
            foreach (IPlaceholderTag placeholder in allEmojiPlaceholders)
            {
                placeholder.Properties.SetMetaData("OriginalText",placeholder.Properties.TextEquivalent);
            }
            // Source and target are rewritten separately, each in place.
            Process(paragraphUnit.Source);
            Process(paragraphUnit.Target);

            // Hands the unit on only after all emoji changes are made.
            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Gathers matches from the source first and then the target, into one list.
        /// </summary>
        private List<IPlaceholderTag> FindAllEmojiPlaceholders(IParagraphUnit paragraphUnit)
        {
            var result = new List<IPlaceholderTag>();
            FindAllEmojiPlaceholders(paragraphUnit.Source, result);
            FindAllEmojiPlaceholders(paragraphUnit.Target, result);
            return result;
        }

        /// <summary>
        /// Collects placeholders whose "GARLETOR:Emoji" metadata equals bool.TrueString, searching
        /// into locked content and nested containers.
        /// </summary>
        private void FindAllEmojiPlaceholders(IEnumerable<IAbstractMarkupData> container, List<IPlaceholderTag> result)
        {
            // A placeholder is checked but never searched into; locked content and other
            // containers are searched recursively.
            foreach (IAbstractMarkupData segmentPairElement in container)
            {
                var placeholder = segmentPairElement as IPlaceholderTag;
                if (placeholder != null)
                {
                    if (placeholder.Properties.GetMetaData("GARLETOR:Emoji") == bool.TrueString)
                    {
                        result.Add(placeholder);
                    }
                }
                else
                {
                    var lockedContent = segmentPairElement as ILockedContent;
                    if (lockedContent != null)
                    {
                        FindAllEmojiPlaceholders(lockedContent.Content, result);
                    }
                    else
                    {
                        var sub = segmentPairElement as IAbstractMarkupDataContainer;
                        if (sub != null)
                        {
                            FindAllEmojiPlaceholders(sub, result);
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Splits the container's children into runs of consecutive IText items. Any non-text
        /// element ends the current run, and locked content and sub-containers are then processed
        /// recursively.
        /// </summary>
        private void Process(IAbstractMarkupDataContainer container)
        {
            var accumulator = new List<IText>();
            // Iterates over a snapshot, because HandleConsecutiveITexts inserts and removes items
            // in this container while the loop runs.
            var containerContent = container.ToList();
            
            foreach (IAbstractMarkupData segmentPairElement in containerContent)
            {
                var text = segmentPairElement as IText;
                if (text != null)
                {
                    accumulator.Add(text);
                }
                else
                {
                    // Flushes the pending run before descending, so a run never spans across a tag
                    // or container.
                    if (accumulator.Count != 0)
                    {
                        HandleConsecutiveITexts(accumulator);
                        accumulator.Clear();
                    }

                    var lockedContent = segmentPairElement as ILockedContent;
                    if (lockedContent != null)
                    {
                        Process(lockedContent.Content);
                    }
                    else
                    {
                        var sub = segmentPairElement as IAbstractMarkupDataContainer;
                        if (sub != null)
                        {
                            Process(sub);
                        }
                    }
                }
            }

            // Flushes a run that reaches the end of the container.
            if (accumulator.Count != 0)
            {
                HandleConsecutiveITexts(accumulator);
                accumulator.Clear();
            }
        }
        
        /// <summary>
        /// Joins the run's text so that a short code split across items, such as ":smi" followed by
        /// "le:", is still found. A single item with no match is left untouched. A run of several
        /// items is always rebuilt, even with no match, which merges it into one text item.
        /// </summary>
        private void HandleConsecutiveITexts(List<IText> consecutiveITexts)
        {
            if (consecutiveITexts.Count == 0)
            {
                return;
            }

            MatchCollection matches;

            string concatenatedText;
            if (consecutiveITexts.Count == 1)
            {
                IText text = consecutiveITexts[0];
                concatenatedText = text.Properties.Text;
                matches = EmojiShortCodeRegex.Matches(concatenatedText);
                if (matches.Count == 0)
                {
                    return;
                }
            }
            else
            {
                var sb = new StringBuilder();
                foreach (IText text in consecutiveITexts)
                {
                    sb.Append(text.Properties.Text);
                }
                concatenatedText = sb.ToString();
                matches = EmojiShortCodeRegex.Matches(concatenatedText);
            }

            // New items are inserted at the first old item's position, ahead of the old items, and
            // the old items are removed at the end.
            var container = consecutiveITexts[0].Parent;
            var parentIndex = consecutiveITexts[0].IndexInParent;
            var lastMatchEnd = 0;
            foreach (Match match in matches)
            {
                // Text between matches is emitted only when non-empty. For "Hi :smile: there" this
                // gives "Hi ", then a placeholder, then " there". For ":a::b:" it gives two
                // placeholders and no text.
                if (match.Index > lastMatchEnd)
                {
                    var textBefore = concatenatedText.Substring(lastMatchEnd, match.Index - lastMatchEnd);
                    container.Insert(parentIndex,
                        CreateText(textBefore));
                    parentIndex++;
                }

                container.Insert(parentIndex,
                    CreatePlaceholder(match.Value));
                parentIndex++;
                lastMatchEnd = match.Index + match.Length;
            }

            // Emits any text after the last match, or the whole text when a multi-item run had no
            // match.
            if (lastMatchEnd < concatenatedText.Length)
            {
                var textBefore = concatenatedText.Substring(lastMatchEnd);
                container.Insert(parentIndex,
                    CreateText(textBefore));
            }
            
            // The originals are removed only after every replacement is in place.
            foreach (IText text in consecutiveITexts)
            {
                text.RemoveFromParent();
            }
        }

        private IText CreateText(string content)
        {
            return ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(content));
        }

        /// <summary>
        /// Trim(':') strips colons from both ends, so ":smile:" gives "smile". A known name becomes
        /// a placeholder whose content and text equivalent are the emoji character, flagged with
        /// "GARLETOR:Emoji" and keeping the short code as OriginalText. An unknown name keeps the
        /// short code as content, shows the bare name, and is flagged "IsEmojiPlaceholder". Both
        /// kinds use IncludeWithText, so they stay inside segment text.
        /// </summary>
        private IPlaceholderTag CreatePlaceholder(string shortCode)
        {
            string name = shortCode.Trim(':');

            IPlaceholderTag placeholderTag;
            if (MarkdownEmojiConstants.ShortCodeEmojis.TryGetValue(name, out string emojiChar))
            {
                var placeholderTagProperties = PropertiesFactory.CreatePlaceholderTagProperties(emojiChar);
                placeholderTagProperties.TagContent = "emoji";
                placeholderTagProperties.DisplayText = "emoji";
                placeholderTagProperties.SetMetaData("GARLETOR:Emoji", bool.TrueString);
                placeholderTagProperties.SetMetaData("OriginalText", shortCode);
                placeholderTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
                placeholderTagProperties.TextEquivalent = emojiChar;
                placeholderTag = ItemFactory.CreatePlaceholderTag(
                    placeholderTagProperties
                );
            }
            else
            {
                placeholderTag = ItemFactory.CreatePlaceholderTag(PropertiesFactory.CreatePlaceholderTagProperties(shortCode));
                placeholderTag.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
                placeholderTag.Properties.DisplayText = name;
                placeholderTag.Properties.SetMetaData("IsEmojiPlaceholder",bool.TrueString);
            }
            return placeholderTag;

        }

    }
}
