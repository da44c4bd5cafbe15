/*
 * Rewrites emoji placeholder tags during native output: a placeholder marked with emoji metadata
 * becomes its text equivalent, wrapped in a formatted start tag and a fixed end tag when a font
 * name is given, while other placeholders pass through unchanged.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.Native;

namespace Garletor.FileTypeSupport.Filters.Icml.EmojiProcessors
{
    public class IcmlEmojiWriterProcessor : AbstractNativeGenerationContentProcessor
    {
        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            if (tagInfo.MetaDataContainsKey("GARLETOR:Emoji"))
            {
                if (tagInfo.MetaDataContainsKey("FontName"))
                {
                    IFormattingGroup formattingGroup = new FormattingGroup();
                    FormattingItemFactory formattingFactory = new FormattingItemFactory();

                    // Every metadata entry except tagContent becomes a formatting item, so the
                    // emoji marker key and FontName are added as well.
                    foreach (KeyValuePair<string, string> metaData in tagInfo.MetaData)
                    {
                        if (!metaData.Key.Equals("tagContent"))
                            formattingGroup.Add(formattingFactory.CreateFormattingItem(metaData.Key, metaData.Value));
                    }
                    IStartTagProperties emojiStartTag = new StartTagProperties { Formatting = formattingGroup, TagContent = tagInfo.GetMetaData("tagContent") };
                    base.InlineStartTag(emojiStartTag);
                }
                // The emoji is always written as its text equivalent; without FontName it is
                // emitted bare, with no surrounding tags.
                base.Text(PropertiesFactory.CreateTextProperties(tagInfo.TextEquivalent));
                // The same FontName check as for the start tag keeps the opening and closing tags
                // paired.
                if (tagInfo.MetaDataContainsKey("FontName"))
                {
                    IEndTagProperties emojiEndTag = new EndTagProperties { TagContent = "</cf>" };
                    base.InlineEndTag(emojiEndTag);
                }

            }
            else
            {
                // Placeholders without the emoji marker keep the default placeholder output.
                base.InlinePlaceholderTag(tagInfo);
            }
        }
    }
}
