/*
 * Turns emoji placeholder tags back into literal text inlines on the writer context. Three cases
 * are tried in order. A tag flagged IsEmojiPlaceholder writes its tag content as it is. A tag
 * carrying OriginalText writes its text equivalent in preview and the stored original otherwise.
 * Any other tag writes its text equivalent, swapped for a colon-wrapped short code when not in
 * preview and the short-code table has an entry.
 */
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    internal class EmojiPlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;

        public EmojiPlaceholderConsumer(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            var properties = message.Element.Properties;
            // Either key is enough. A tag carrying both keys is handled by the IsEmojiPlaceholder
            // branch, because Consume checks that key first.
            return properties.MetaDataContainsKey("GARLETOR:Emoji") || 
                   properties.MetaDataContainsKey("IsEmojiPlaceholder");
        }

        public override void Consume(Message<IPlaceholderTag> message)
        {
            var emojiPlaceholderTag = message.Element;
            var placeholderProperties = emojiPlaceholderTag.Properties;
            if (placeholderProperties.MetaDataContainsKey("IsEmojiPlaceholder"))
            {
                var literalInline = new LiteralInline(placeholderProperties.TagContent);
                _writerContext.AddInline(literalInline);
                return;
            }

            if (placeholderProperties.MetaDataContainsKey("OriginalText"))
            {
                // Preview shows the emoji's text equivalent, while the normal output restores the
                // exact source text stored when the tag was made.
                var emojiTextToWrite = _writerContext.IsWritingPreview ? placeholderProperties.TextEquivalent : placeholderProperties.GetMetaData("OriginalText"); 
                var emojiInlineWithOriginalText = new LiteralInline(emojiTextToWrite);
                _writerContext.AddInline(emojiInlineWithOriginalText);
                return;
            }

            var emojiText = placeholderProperties.TextEquivalent;
            // Only the first short code in the list is used. If the lookup returns a list whose
            // first entry is "x", the inline text becomes ":x:". In preview, or with no table
            // entry, the text equivalent is written unchanged.
            var emojiTextWithShortCodes = !_writerContext.IsWritingPreview && MarkdownEmojiConstants.EmojiShortCodes.TryGetValue(emojiText, out var emojiShortCodes) ?
                $":{emojiShortCodes[0]}:" :
                emojiText;

            var emojiInline = new LiteralInline(emojiTextWithShortCodes);
            _writerContext.AddInline(emojiInline);
        }
    }
}
