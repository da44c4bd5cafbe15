using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Emoji;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Processors.Emoji
{
    internal class WordEmojiParserProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Processes the paragraph unit.
        /// </summary>
        /// <param name="paragraphUnit">The paragraph unit.</param>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            Process(paragraphUnit.Source);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Recursive method for iterating the paragraph unit's source and processing the emojis found in texts.
        /// </summary>
        /// <param name="container">The container.</param>
        private void Process(IAbstractMarkupDataContainer container)
        {
            // Joiner texts are moved into formatting pairs and symbol placeholders are converted
            // before text emoji, all on this level. Inner containers are then processed by the
            // recursion below.
            EmojiParserProcessorCommon.MoveJoinerTextsIntoCfTags(container);
            ConvertEmojiInSymbolExtensions(container);
            EmojiParserProcessorCommon.ConvertEmojiInTexts(container, ItemFactory, PropertiesFactory);

            // Recursion visits the contents of locked content and of any nested container, such as
            // tag pairs, so emoji at every depth are converted.
            foreach (IAbstractMarkupData item in container)
            {
                if (item is ILockedContent lockedContent)
                {
                    Process(lockedContent.Content);
                }
                else if (item is IAbstractMarkupDataContainer innerContainer)
                {
                    Process(innerContainer);
                }
            }

            //This needs to be done after the recursion is done on the inner containers and their emojis are handled, because it depends on
            // the children of the current container being processed already
            SplitCfsWithOnlyEmojisInside(container);
        }

        /// <summary>
        /// Splits the content formatting tag pairs that ONLY contain emoji placeholders inside, into multiple pairs - one per placeholder.
        /// </summary>
        /// <param name="container">The container.</param>
        private void SplitCfsWithOnlyEmojisInside(IAbstractMarkupDataContainer container)
        {
            for (var i = 0; i < container.Count; i++)
            {
                var item = container[i];
                // Only formatting pairs whose every child is a plain emoji placeholder are split.
                // An empty pair also passes this check but has nothing to move.
                if (item is ITagPair tagPair && tagPair.IsCfTag() && tagPair.All(EmojiParserProcessorCommon.IsPlainEmojiPlaceholder))
                {
                    // Formatting is copied to each placeholder under a "cf_" prefix, unless the
                    // pair only carries the default emoji font.
                    var formatting = IsTagPairForDefaultSegoeUiEmojiRunProperties(tagPair)
                        ? new List<KeyValuePair<string, string>>()
                        : tagPair.StartTagProperties.MetaData.ToList();
                    // The pair is detached first, so inserting its children at index i puts them
                    // exactly where the pair stood.
                    tagPair.RemoveFromParent();
                    var currentIndex = i;

                    while (tagPair.Count > 0)
                    {
                        var emojiPlaceholder = (IPlaceholderTag) tagPair.First();
                        emojiPlaceholder.RemoveFromParent();

                        foreach (var metadata in formatting)
                        {
                            emojiPlaceholder.Properties.SetMetaData($"{"cf"}_{metadata.Key}", metadata.Value);
                        }

                        container.Insert(currentIndex, emojiPlaceholder);

                        currentIndex++;
                    }

                    // The loop resumes after the last inserted placeholder. Those placeholders are
                    // not pairs, so they need no rescanning.
                    i = currentIndex - 1;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified tag pair is tag pair for default Segoe UI emoji run properties produced by EmojiParserProcessorCommon.CreateEmojiPlaceholder.
        /// In such cases we don't want to carry forward any formatting info from the original emoji containing content format tag pair. Because it only contains rFonts element/property and that
        /// might break the display text when it (the old rFonts element/property) is moved over into a differnt context in the host doc.
        /// Also the placeholder replacing the tag pair has its own <w:rFonts> with Segoe UI Emoji defined(see EmojiParserProcessorCommon.CreateEmojiPlaceholder).
        /// This tag pair might be handled in different scenarios, some of them involving string surgery but not all - therefore we cannot depend on the metadata key
        /// always being StartTagPropertyType.RUN.
        /// </summary>
        /// <param name="tagPair">The tag pair.</param>
        /// <returns>true if it the specified tag pair is for default Segoe UI emoji run properties; otherwise false.</returns>
        private bool IsTagPairForDefaultSegoeUiEmojiRunProperties(ITagPair tagPair)
        {
            if (tagPair.TagProperties.MetaDataContainsKey("DrawingContentFormatting"))
            {
                //If the complete properties of the text frame this came from (eg. shape) are now in its meta data, it means that there are other properties in
                // addition to the weird rFonts and we want to preserve it, so we must not convert it to a plain text placeholder.
                return false;
            }

            var relevantFormattingMetadata = ContentFormattingTagPairConsumer.GetRelevantFormattingMetadata(tagPair);
            // This is true only when exactly one relevant formatting entry exists and it equals,
            // by ordinal comparison, the same rFonts markup the writer uses for emoji runs.
            var isDefaultSegoiUiEmojiRunProperties = relevantFormattingMetadata.Count == 1 &&
                                                     string.Equals(relevantFormattingMetadata[0].Key, "w:rFonts", System.StringComparison.Ordinal) &&
                                                     string.Equals(relevantFormattingMetadata[0].Value, "<w:rFonts w:ascii=\"Segoe UI Emoji\" w:hAnsi=\"Segoe UI Emoji\"/>", System.StringComparison.Ordinal);
            return isDefaultSegoiUiEmojiRunProperties;
        }

        /// <summary>
        /// Converts any symbolExtension occurrences from the container for any emoji recgonised.
        /// </summary>
        /// <param name="container">The container.</param>
        private void ConvertEmojiInSymbolExtensions(IAbstractMarkupDataContainer container)
        {
            var consecutivePlaceholders = new List<IPlaceholderTag>();
            // The snapshot is iterated because HandleAndClearConsecutivePlaceholders removes and
            // inserts items in the container while the loop runs.
            var itemsSnapshot = container.ToList();

            // we need to do this iteration twice, one here, for handling trailing consecutive placeholders
            foreach (IAbstractMarkupData item in itemsSnapshot)
            {
                if (item is IPlaceholderTag placeholder)
                {
                    // gather all consecutive placeholders
                    if (IsSymbolExtensionPlaceholder(placeholder)
                        // or zwj placeholders that are inside other consecutive paceholders
                        || (consecutivePlaceholders.Count > 0 && EmojiParserProcessorCommon.IsZwjPlaceholder(placeholder)))
                    {
                        consecutivePlaceholders.Add(placeholder);
                        continue;
                    }
                }

                // Any other item, including a placeholder that is neither kind, closes the current
                // run, so only adjacent placeholders are combined into one emoji.
                HandleAndClearConsecutivePlaceholders(consecutivePlaceholders);
            }

            // last time for possible trailing consecutive placeholders
            HandleAndClearConsecutivePlaceholders(consecutivePlaceholders);
        }

        /// <summary>
        /// Determines whether the specified placeholder is a symbolExtension placeholder.
        /// </summary>
        /// <param name="placeholder">The placeholder.</param>
        /// <returns>whether the specified placeholder is a symbolExtension placeholder.</returns>
        private bool IsSymbolExtensionPlaceholder(IPlaceholderTag placeholder)
        {
            // The match is ordinal and includes the trailing space, so only a tag whose content
            // starts with that element name followed by a space counts.
            return placeholder.Properties.TagContent.StartsWith("<symbolExtension ", System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converts the given list of placeholders into a single placeholder containing emoji if it recognises an emoji in their string representation.
        /// If no emoji is found, nothing is done. If an emoji is found, all placeholders are removed from the source and a new placeholder containing the emoji is created
        /// and inserted in their place in the source(they are assumed to all have the same parent). In addition to that, an Xml representation of these placeholders is stored
        /// inside the metadata of the newly created placeholder, so that it could later be brought back for the write phase using <see cref="GetXmlContentFromPlaceholder"/>.
        /// </summary>
        /// <param name="consecutivePlaceholders">The consecutive placeholders.</param>
        private void HandleAndClearConsecutivePlaceholders(List<IPlaceholderTag> consecutivePlaceholders)
        {
            if (consecutivePlaceholders.Count == 0)
            {
                return;
            }

            var placeholdersAsCharacters = consecutivePlaceholders.Select(GetCharacterFromPlaceholder).ToList();

            // we need to cache the index where each consecutive placeholder starts and ends in the concatenated string, so that we can later 
            // use the regex match results to map our original consecutive placeholders
            var concatenatedCharactersBuilder = new StringBuilder();
            // The list holds one more entry than there are placeholders: boundary k is where
            // placeholder k starts in the concatenated string and the last entry is its total
            // length. For example, characters of lengths 2, 1, 2 give boundaries 0, 2, 3, 5.
            var indexesInConcatenated = new List<int>(placeholdersAsCharacters.Count + 2) { 0 };
            foreach (var character in placeholdersAsCharacters)
            {
                concatenatedCharactersBuilder.Append(character);
                indexesInConcatenated.Add(concatenatedCharactersBuilder.Length);
            }

            // Use the emoji regex to find all the emojis in the consecutive placeholders
            var concatenatedCharacters = concatenatedCharactersBuilder.ToString();
            var matches = EmojiConstants.EmojiRecognitionRegex.Matches(concatenatedCharacters);
            // The parent is taken from the first placeholder on the assumption that all gathered
            // placeholders are siblings. They come from a single container snapshot.
            var parent = consecutivePlaceholders[0].Parent;
            var matchStart = 0;

            foreach (Match match in matches)
            {
                //Avoid overlaps of found emojis, they might happen when properly matching the ZWJ sequence and then the regex goes on with the pieces in between and finds singles
                if (matchStart > match.Index)
                {
                    continue;
                }

                // Now that we have all the matches we will use their locations to map back to the original placeholders and locations in the parent container
                var startIndexInParent = indexesInConcatenated.IndexOf(match.Index);
                var endIndexInParent = indexesInConcatenated.IndexOf(match.Index + match.Length);

                if (startIndexInParent != -1 && endIndexInParent != -1)
                {
                    // Where the match is starting inside the parent
                    var indexInParent = consecutivePlaceholders[startIndexInParent].IndexInParent;

                    // Cache xml content of the concatenation of the placeholders
                    var xmlContent = new StringBuilder();
                    // The end boundary is exclusive, so exactly the placeholders whose characters
                    // make up the match are serialized, in document order, and then removed.
                    for (var i = startIndexInParent; i < endIndexInParent; i++)
                    {
                        var placeholderToRemove = consecutivePlaceholders[i];
                        xmlContent.Append(GetXmlContentFromPlaceholder(placeholderToRemove));

                        // Cleanup
                        placeholderToRemove.RemoveFromParent();
                    }

                    // Splice in an emoji placeholder containing the xml content
                    var emojiPlaceholder = EmojiParserProcessorCommon.CreateEmojiPlaceholder(match.Value, ItemFactory, PropertiesFactory, xmlContent.ToString());
                    parent.Insert(indexInParent, emojiPlaceholder);
                    // Only converted matches advance the start. Unmapped matches leave it
                    // unchanged, so a later match that begins inside them can still be taken.
                    matchStart = match.Index + match.Length; // Assume all matches to be subsequent and track the start of the match
                }
            }
            
            // Cleanup
            consecutivePlaceholders.Clear();
        }

        /// <summary>
        /// Converts the given placeholder to a string representation.
        /// </summary>
        /// <param name="placeholder">The placeholder.</param>
        /// <returns>The string representation of the given placeholder.</returns>
        private static string GetCharacterFromPlaceholder(IPlaceholderTag placeholder)
        {
            if (EmojiParserProcessorCommon.IsZwjPlaceholder(placeholder))
            {
                return EmojiHelpersCommon.Zwj;
            }

            // for symbolExtension or any other related emoji tag, return its string representation
            return EmojiParserProcessorCommon.GetStringFromSymbolExtensionPlaceholder(placeholder);
        }

        /// <summary>
        /// Gets the xml representation of the given placeholder from its TextEquivalent property.
        /// </summary>
        /// <param name="placeholder">The placeholder.</param>
        /// <returns>Xml representation of the given placeholder</returns>
        private string GetXmlContentFromPlaceholder(IPlaceholderTag placeholder)
        {
            if (EmojiParserProcessorCommon.IsZwjPlaceholder(placeholder))
            {
                // A joiner has no stored markup, so it is written back as a plain run whose text
                // is the joiner character.
                return $"<w:r><w:t>{EmojiHelpersCommon.Zwj}</w:t></w:r>";
            }

            return placeholder.Properties.TextEquivalent;
        }
    }
}
