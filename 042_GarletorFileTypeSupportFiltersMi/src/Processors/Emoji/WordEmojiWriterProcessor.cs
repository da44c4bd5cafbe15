using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Processors.Emoji
{
    internal class WordEmojiWriterProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// The font key in the content formatting tag pair properties.
        /// </summary>
        private const string FontMetadataKey = "w:rFonts";

        private readonly List<KeyValuePair<string, string>> _startTagPropertiesMetadata = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>(FontMetadataKey, "<w:rFonts w:ascii=\"Segoe UI Emoji\" w:hAnsi=\"Segoe UI Emoji\"/>")
        };

        /// <summary>
        /// Processes the paragraph unit.
        /// </summary>
        /// <param name="paragraphUnit">The paragraph unit.</param>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var allEmojiPlaceholders = EmojiWriterProcessorCommon.FindAllEmojiPlaceholderTags(paragraphUnit);
            foreach (var emojiPlaceholder in allEmojiPlaceholders)
            {
                IAbstractMarkupData emojiEquivalent;
                // Placeholders with no stored markup came from plain text and are rebuilt as a run
                // in the emoji font. Those carrying "XmlContent" were built from symbol markup and
                // get that markup back.
                if (!emojiPlaceholder.Properties.MetaDataContainsKey("XmlContent"))
                {
                    emojiEquivalent = EmojiWriterProcessorCommon.ConvertEmojiToOriginalMarkupEquivalent(emojiPlaceholder, FontMetadataKey, _startTagPropertiesMetadata, ItemFactory);
                }
                else
                {
                    emojiEquivalent = CreateSymbolExtensionPlaceholderEquivalent(emojiPlaceholder);
                }

                // The equivalent is inserted before the emoji placeholder is removed, so it takes
                // the placeholder's position.
                emojiPlaceholder.Parent.Insert(emojiPlaceholder.IndexInParent, emojiEquivalent);
                emojiPlaceholder.RemoveFromParent();
            }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Creates a new placeholder representing the original xml content contained in the metadata of the given emojiPlaceholder.
        /// </summary>
        /// <param name="emoji">An emojiPlaceholder with metadata xml info.</param>
        /// <remarks>This method assumes the given emojiPlaceholder to contain relevant metadata.</remarks>
        /// <returns>A new placeholder representing the emoji's original markup content.</returns>
        private IPlaceholderTag CreateSymbolExtensionPlaceholderEquivalent(IPlaceholderTag emoji)
        {
            var tagContent = $"<symbolExtension value=\"{string.Empty}\"/>";
            var placeholder = ItemFactory.CreatePlaceholderTag(ItemFactory.PropertiesFactory.CreatePlaceholderTagProperties(tagContent));
            placeholder.Properties.DisplayText = "symbolExtension";
            // Only the text equivalent carries the original markup. The tag content and display
            // text just mark it as a symbol placeholder.
            placeholder.Properties.TextEquivalent = emoji.Properties.GetMetaData("XmlContent"); // Bring back the stored text equivalent

            return placeholder;
        }
    }
}
