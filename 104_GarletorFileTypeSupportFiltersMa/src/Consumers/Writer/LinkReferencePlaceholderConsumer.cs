/*
 * Rebuilds a reference-style link from a placeholder. The URL comes from "url" metadata, and the
 * link is marked shortcut and closed, with a stub reference holding only the parsed
 * ReferenceLinkLine. The same link object is both queued in LinkInlineWithReference and added to
 * the output at once. Its label, title and full reference are filled later, when
 * LinkReferenceParagraphUnitConsumer writes the definition with the same line.
 */
using System.Globalization;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    internal class LinkReferencePlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;

        public LinkReferencePlaceholderConsumer(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            return message.Element.Properties.MetaDataContainsKey("Is link reference placeholder");
        }

        public override void Consume(Message<IPlaceholderTag> message)
        {
            var tag = message.Element;
            var urlText = tag.Properties.GetMetaData("url");
            var linkInline = new LinkInline
            {
                Url = urlText,
                IsShortcut = true,
                IsClosed = true
            };
            var linkReferenceDefinition = new LinkReferenceDefinition
            {
                Line = int.Parse(tag.Properties.GetMetaData("ReferenceLinkLine"), CultureInfo.InvariantCulture)
            };
            linkInline.Reference = linkReferenceDefinition;
            // The queue and the output tree hold the same object, so later updates through the
            // queue show up in the written inline.
            _writerContext.LinkInlineWithReference.Add(linkInline);
            _writerContext.AddInline(linkInline);
        }
    }
}
