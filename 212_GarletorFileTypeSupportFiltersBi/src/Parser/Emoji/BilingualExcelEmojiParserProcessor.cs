/*
 * Splits emoji out of the source and target content of each paragraph unit before handing the unit
 * to the base processor. At every nesting level, including locked content, runs of adjacent text
 * items are joined, matched against the emoji regex and rebuilt as alternating text and emoji
 * placeholders. Formatting tag pairs left holding only plain emoji placeholders are then
 * dissolved, with their metadata and formatting copied onto each placeholder under prefixed keys.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common.Emoji;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Emoji
{
    internal class BilingualExcelEmojiParserProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Both sides are rewritten in place before the base call, so later processing sees the
        /// converted content.
        /// </summary>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            Process(paragraphUnit.Source);
            Process(paragraphUnit.Target);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void Process(IAbstractMarkupDataContainer container)
        {
            ConvertEmojiInTexts(container, ItemFactory, PropertiesFactory);

            foreach (var markup in container)
            {
                if (markup is ILockedContent lockedContent)
                {
                    Process(lockedContent.Content);
                }
                else if (markup is IAbstractMarkupDataContainer subContainer)
                {
                    Process(subContainer);
                }
            }

            // Runs after the children are processed, so a tag pair whose inner tag pairs were just
            // dissolved into placeholders can qualify here too.
            SplitCfsWithOnlyEmojisInside(container);
        }


        private void SplitCfsWithOnlyEmojisInside(IAbstractMarkupDataContainer container)
        {
            for (var i = 0; i < container.Count; i++)
            {
                // All is true for an empty pair, so an empty tag pair that IsCfTag accepts is
                // removed and nothing is inserted in its place.
                if (container[i] is ITagPair { } cf &&
                    EmojiHelpers.IsCfTag(cf) &&
                    cf.All(IsPlainEmojiPlaceholder))
                {
                    // for now we're splitting the cf

                    var cfProperties = cf.StartTagProperties.MetaData.ToList();
                    var formatting = cf.StartTagProperties.Formatting;

                    cf.RemoveFromParent();

                    var marker = i;
                    while (cf.Count > 0)
                    {
                        // The check above guarantees every child is a plain emoji placeholder, so
                        // the cast holds; each removal shrinks cf.Count and ends the loop.
                        var placeholder = (IPlaceholderTag)cf.First();
                        placeholder.RemoveFromParent();

                        // reapply properties
                        foreach (var metadataPair in cfProperties)
                        {
                            // Metadata keys get the prefix cf_ and formatting items the prefix
                            // fcf_, each formatting value stored as its string form.
                            placeholder.Properties.SetMetaData("cf_" + metadataPair.Key, metadataPair.Value);
                        }

                        foreach (var formattingPair in formatting)
                        {
                            placeholder.Properties.SetMetaData("fcf_" + formattingPair.Key, formattingPair.Value.StringValue);
                        }

                        // insert placeholder at original cf position
                        container.Insert(marker++, placeholder);
                    }

                    // Example: a pair at index 2 holding three placeholders leaves them at 2, 3
                    // and 4, marker ends at 5, and i becomes 4 so the loop resumes at index 5.
                    i = marker - 1;
                }
            }
        }

        public static void ConvertEmojiInTexts(IAbstractMarkupDataContainer container, IDocumentItemFactory itemFactory, IPropertiesFactory propertiesFactory)
        {
            var content = new StringBuilder();

            var firstTextIndex = -1;
            var lastTextIndex = -1;

            // Iterates a snapshot because HandleConsecutiveTexts removes and inserts items during
            // the loop.
            foreach (var markup in container.ToList())
            {
                if (markup is IText text)
                {
                    content.Append(text.Properties.Text);

                    // The live index is read because earlier replacements may have changed how
                    // many items precede this text.
                    var idx = markup.IndexInParent;
                    if (firstTextIndex == -1)
                    {
                        firstTextIndex = idx;
                    }
                    lastTextIndex = idx;
                }
                else
                {
                    // A non-text item ends the current run; the handler clears the collected
                    // content.
                    HandleConsecutiveTexts(content, firstTextIndex, lastTextIndex, container, itemFactory, propertiesFactory);

                    firstTextIndex = lastTextIndex = -1;
                }
            }

            HandleConsecutiveTexts(content, firstTextIndex, lastTextIndex, container, itemFactory, propertiesFactory);
        }

        /// <summary>
        /// Replaces the texts from firstMarkupIndex to lastMarkupIndex with the joined text split
        /// around regex matches; does nothing when the joined text is empty.
        /// </summary>
        public static void HandleConsecutiveTexts(StringBuilder content, int firstMarkupIndex, int lastMarkupIndex, IAbstractMarkupDataContainer container,
            IDocumentItemFactory itemFactory, IPropertiesFactory propertiesFactory)
        {
            if (content.Length == 0)
            {
                return;
            }

            for (var i = firstMarkupIndex; i <= lastMarkupIndex; i++)
            {
                // Always removes at firstMarkupIndex, because each removal shifts the next text of
                // the run into that slot.
                container[firstMarkupIndex].RemoveFromParent();
            }

            string text = content.ToString();
            var matches = EmojiConstants.EmojiRecognitionRegex.Matches(text);
            var currentInsertIndex = firstMarkupIndex;
            var currentClosestIndex = 0;

            foreach (Match m in matches)
            {
                // Example: in a five-character text with a two-character match at index 2, this
                // inserts characters 0 to 1 as text, then the placeholder, then character 4 as
                // text; back-to-back matches get no empty text between them.
                if (m.Index > currentClosestIndex)
                {
                    var plain = text.Substring(currentClosestIndex, m.Index - currentClosestIndex);
                    container.Insert(currentInsertIndex, CreateText(plain, itemFactory, propertiesFactory));
                    currentInsertIndex++;
                }

                container.Insert(currentInsertIndex, CreateEmojiPlaceholder(m.Value, itemFactory, propertiesFactory));
                currentInsertIndex++;

                currentClosestIndex = m.Index + m.Length;
            }

            if (currentClosestIndex < text.Length)
            {
                container.Insert(currentInsertIndex, CreateText(text.Substring(currentClosestIndex), itemFactory, propertiesFactory));
            }

            content.Clear();
        }   
        
        public static bool IsPlainEmojiPlaceholder(IAbstractMarkupData markup)
        {
            // Plain means GARLETOR:Emoji equals exactly bool.TrueString and no XML content
            // metadata is present.
            return markup is IPlaceholderTag ph &&
                   string.Equals(ph.Properties.GetMetaData("GARLETOR:Emoji"), bool.TrueString, StringComparison.Ordinal) &&
                   !ph.Properties.MetaDataContainsKey(EmojiHelpers.XmlContentMetadataKey);
        }

        public static IText CreateText(string content, IDocumentItemFactory itemFactory, IPropertiesFactory propertiesFactory)
        {
            return itemFactory.CreateText(propertiesFactory.CreateTextProperties(content));
        }

        public static IPlaceholderTag CreateEmojiPlaceholder(string emoji, IDocumentItemFactory itemFactory,
            IPropertiesFactory propertiesFactory, string xmlContentMetadata = null)
        {
            var ph = propertiesFactory.CreatePlaceholderTagProperties(emoji);
            ph.TagContent = "emoji";
            ph.DisplayText = "emoji";

            ph.SetMetaData("GARLETOR:Emoji", bool.TrueString);
            ph.SegmentationHint = SegmentationHint.IncludeWithText;
            // TextEquivalent keeps the matched emoji characters, while TagContent and DisplayText
            // show only the word emoji.
            ph.TextEquivalent = emoji;

            // Set only when given; its presence makes IsPlainEmojiPlaceholder reject this tag.
            if (xmlContentMetadata != null)
            {
                ph.SetMetaData(EmojiHelpers.XmlContentMetadataKey, xmlContentMetadata);
            }

            return itemFactory.CreatePlaceholderTag(ph);
        }
    }
}
