/*
 * While writing, maps a placeholder that carries IndexInParent metadata back to the source inline
 * stored at that index in WriterContext.SourceInlines, and adds that inline to the output. An
 * index at or beyond the end of the list makes Consume throw instead.
 */
using System;
using System.Globalization;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    /// <summary>
    /// Consumer that checks if an inline is from a preceding source paragraph.
    /// </summary>
    internal class PreserveInlinePlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private const string IndexInParentMetadataKey = "IndexInParent";

        private readonly WriterContext _writerContext;

        public PreserveInlinePlaceholderConsumer(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            // Only placeholders that have the IndexInParent key are consumed; all other
            // placeholders are left to other consumers.
            return message.Element.Properties.MetaDataContainsKey(IndexInParentMetadataKey);
        }


        public override void Consume(Message<IPlaceholderTag> message)
        {
            var placeholder = message.Element;

            var indexInParent = GetIndexInParent(placeholder);

            // For example, with 3 source inlines, index 2 re-adds the third inline, while index 3
            // counts as coming from a later paragraph and throws.
            if (!InlineIsFromSucceedingSourceParagraph(indexInParent))
            {
                var inline = _writerContext.SourceInlines[indexInParent];

                _writerContext.AddInline(inline);
            }
            else
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture,
                    StringResources.UnexpectedTagFoundMessage,
                    placeholder.Properties));
            }
        }

        public static int GetIndexInParent(IPlaceholderTag placeholder)
        {
            // A metadata value that is not an integer makes int.Parse throw a FormatException.
            return int.Parse(
                placeholder.Properties.GetMetaData(IndexInParentMetadataKey),
                CultureInfo.InvariantCulture);
        }

        public bool InlineIsFromSucceedingSourceParagraph(int indexInParent)
        {
            return _writerContext.SourceInlines.Count <= indexInParent;
        }
    }
}
