/*
 * Before passing each paragraph unit on, this processor replaces every placeholder flagged as an
 * emoji in its source and target with the emoji's text equivalent. When the placeholder carries
 * "cf_" metadata, the text is wrapped in a rebuilt <cf> tag pair with that metadata and its "fcf_"
 * formatting; otherwise it is inserted as plain text. All placeholders are collected before any of
 * them are replaced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Writer.Emoji
{
    public class BilingualExcelEmojiWriterProcessor : AbstractBilingualContentProcessor
    {
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The full list is built before the loop, so the insert and remove calls do not change
            // a container while it is being enumerated.
            foreach (IPlaceholderTag emoji in FindAllEmojiPlaceholderTags(paragraphUnit))
            {
                IAbstractMarkupData revertedEmojiChunk = ConvertEmojiToOriginalMarkupEquivalent(emoji);

                // Update the markup data
                emoji.Parent.Insert(emoji.IndexInParent, revertedEmojiChunk);
                // The insert at the placeholder's index pushes the placeholder one slot to the
                // right. Removing it afterwards leaves the converted chunk in the placeholder's
                // original position.
                emoji.RemoveFromParent();
            }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        private IAbstractMarkupData ConvertEmojiToOriginalMarkupEquivalent(IPlaceholderTag emoji)
        {
            // Only "cf_" keys cause a tag pair to be built. A placeholder with only "fcf_" keys
            // becomes plain text, and its formatting is not used.
            bool hasCFMetadata = emoji.Properties.MetaData.Any(kvp => kvp.Key.StartsWith("cf_", StringComparison.Ordinal));

            if (!hasCFMetadata)
            {
                return CreateEmojiText(emoji, ItemFactory);
            }

            return CreateEmojiTagPairBasedOnEmbeddedMetadata(emoji, ItemFactory);
        }

        public static List<IPlaceholderTag> FindAllEmojiPlaceholderTags(IParagraphUnit paragraphUnit)
        {
            var result = new List<IPlaceholderTag>();

            FindAllEmojiPlaceholders(paragraphUnit.Source, result);
            FindAllEmojiPlaceholders(paragraphUnit.Target, result);

            return result;
        }

        /// <summary>
        /// Locked content is searched through its Content, and other containers are searched
        /// recursively. A placeholder is kept only when its "GARLETOR:Emoji" metadata equals
        /// bool.TrueString ("True") exactly.
        /// </summary>
        public static void FindAllEmojiPlaceholders(IEnumerable<IAbstractMarkupData> container, List<IPlaceholderTag> result)
        {
            foreach (IAbstractMarkupData item in container)
            {
                if (item is IPlaceholderTag placeholder)
                {
                    if (placeholder.Properties.GetMetaData("GARLETOR:Emoji") != bool.TrueString)
                    {
                        continue;
                    }

                    result.Add(placeholder);
                }
                else if (item is ILockedContent locked)
                {
                    FindAllEmojiPlaceholders(locked.Content, result);
                }
                else if (item is IAbstractMarkupDataContainer parent)
                {
                    FindAllEmojiPlaceholders(parent, result);
                }
            }
        }

        public static ITagPair CreateEmojiTagPairBasedOnEmbeddedMetadata(IPlaceholderTag emoji, IDocumentItemFactory itemFactory)
        {
            // This restores the original tag pair.
            ITagPair chunk = itemFactory.CreateTagPair(itemFactory.PropertiesFactory.CreateStartTagProperties(string.Format(CultureInfo.InvariantCulture, "<cf{0}>", "")), itemFactory.PropertiesFactory.CreateEndTagProperties(@"</cf>"));
            // A fresh FormattingGroup is created so that the "fcf_" items below have a group to be
            // added to.
            chunk.StartTagProperties.Formatting = new FormattingGroup();

            foreach (KeyValuePair<string, string> kvp in emoji.Properties.MetaData)
            {
                if(kvp.Key.StartsWith("cf_", StringComparison.Ordinal))
                {
                    // The prefix is removed from the key, so "cf_font" is stored as metadata key
                    // "font".
                    chunk.StartTagProperties.SetMetaData(kvp.Key.Substring("cf_".Length), kvp.Value);
                }
                else if (kvp.Key.StartsWith("fcf_", StringComparison.Ordinal))
                {
                    string formattingItemId = kvp.Key.Substring("fcf_".Length);
                    // The text after the prefix becomes both the group key and the item id. For
                    // example, "fcf_Bold" creates item "Bold" from its value.
                    chunk.StartTagProperties.Formatting.Add(formattingItemId, new FormattingItemFactory().CreateFormattingItem(formattingItemId, kvp.Value));
                }
            }

            chunk.Add(CreateEmojiText(emoji, itemFactory));

            return chunk;
        }

        public static IText CreateEmojiText(IPlaceholderTag emoji, IDocumentItemFactory itemFactory)
        {
            return itemFactory.CreateText(itemFactory.PropertiesFactory.CreateTextProperties(emoji.Properties.TextEquivalent));
        }
    }
}
