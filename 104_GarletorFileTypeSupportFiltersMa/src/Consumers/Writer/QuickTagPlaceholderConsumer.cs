/*
 * Writes a placeholder that the quick tag service recognises as a quick insert as literal text.
 * CanConsume stores the service's result in a field, and Consume reads that field, so Consume
 * relies on CanConsume having just run for the same message.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    /// <summary>
    /// Consumer that check if a placeholder is a quick tag.
    /// </summary>
    internal class QuickTagPlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;
        private readonly IQuickTagService _quickTagService;
        /// <summary>
        /// Set by CanConsume and read by the next Consume; it holds state between those two calls.
        /// </summary>
        private string _quickInsertResult;

        public QuickTagPlaceholderConsumer(WriterContext writerContext, IQuickTagService quickTagService)
        {
            _writerContext = writerContext;
            _quickTagService = quickTagService;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            return _quickTagService.IsQuickInsert(message.Element, out _quickInsertResult);
        }

        public override void Consume(Message<IPlaceholderTag> message)
        {
            // The stored quick-insert result is the key into the hyphen entity mapping, and the
            // mapped value is added as a literal inline.
            var mappedEntity = QuickTagsConstants.HyphenEntityMapping[_quickInsertResult];

            _writerContext.AddInline(new LiteralInline(mappedEntity));
        }
    }
}
