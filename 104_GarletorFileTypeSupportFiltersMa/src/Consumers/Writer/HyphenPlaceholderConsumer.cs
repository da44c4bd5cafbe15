/*
 * Writes a hyphen placeholder back as literal text, using the value stored under its HyphenEntity
 * metadata key.
 */
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    internal class HyphenPlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;

        public HyphenPlaceholderConsumer(WriterContext writerContext) 
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            return message.Element.Properties.MetaDataContainsKey("HyphenEntity");
        }

        public override void Consume(Message<IPlaceholderTag> message)
        {
            // The written text comes only from the metadata value. The tag's own content and
            // display text are not used.
            var hyphenText = message.Element.Properties.GetMetaData("HyphenEntity");
   
            var literalInline = new LiteralInline(hyphenText);
            _writerContext.AddInline(literalInline);
        }
    }
}
