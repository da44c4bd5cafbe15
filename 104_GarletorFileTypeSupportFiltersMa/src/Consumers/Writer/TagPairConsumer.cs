using System;
using System.Globalization;
using System.Linq;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    /// <summary>
    /// Writes a tag pair as the Markdown it came from: an emphasis with its delimiters, a link with its address and
    /// title, an HTML tag pair of the source with its two tags; a formatting quick tag becomes the emphasis that
    /// stands for it, and any other tag pair is written as its tags. A tag pair split over segments is written once,
    /// around the content of all its clones.
    /// </summary>
    internal class TagPairConsumer : Consumer<Message<ITagPair>>
    {
        private readonly WriterContext _writerContext;
        private readonly IMarkupDataExtendedVisitor _publisher;
        private readonly IAutoClonedTagPairService _autoClonedTagPairService;
        private readonly IQuickTagService _quickTagService;
        private readonly IUrlExtractorService _urlExtractor;
        private readonly Lazy<INativeOutputFileProperties> _fileProperties;

        public TagPairConsumer(WriterContext writerContext, IMarkupDataExtendedVisitor publisher,
            IAutoClonedTagPairService autoClonedTagPairService, IQuickTagService quickTagService,
            IUrlExtractorService urlExtractor, Lazy<INativeOutputFileProperties> fileProperties)
        {
            _writerContext = writerContext;
            _publisher = publisher;
            _autoClonedTagPairService = autoClonedTagPairService;
            _quickTagService = quickTagService;
            _urlExtractor = urlExtractor;
            _fileProperties = fileProperties;
        }

        public override void Consume(Message<ITagPair> message)
        {
            var tagPair = message.Element;
            var properties = tagPair.StartTagProperties;

            if (properties.IsInlineTagPair())
            {
                // The two tags of the source stand around the translated content.
                _writerContext.AddInline(GetSourceInline(properties, "IndexInParent"));
                _publisher.VisitChildren(tagPair);
                _writerContext.AddInline(GetSourceInline(properties, "EndTagIndex"));
                return;
            }

            // A later clone of a tag pair split over segments goes on inside the inline its first clone opened.
            var isWritten = _autoClonedTagPairService.UpdateAutoClonedStatus(tagPair, out var shouldClose);
            if (isWritten)
            {
                var inline = CreateInline(tagPair);
                if (!(inline is ContainerInline container))
                {
                    _writerContext.AddInline(inline);
                    _publisher.VisitChildren(tagPair);
                    _writerContext.AddInline(new HtmlInline(tagPair.EndTagProperties.TagContent));
                    return;
                }

                _writerContext.AddInline(container);
                _writerContext.SetInlineAsCurrent(container);
            }

            _publisher.VisitChildren(tagPair);

            if (shouldClose)
            {
                _writerContext.ExitCurrentInline();
            }
        }

        private Inline GetSourceInline(IAbstractTagProperties properties, string indexKey)
        {
            var index = int.Parse(properties.GetMetaData(indexKey), CultureInfo.InvariantCulture);
            if (index < 0 || index >= _writerContext.SourceInlines.Count)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.UnexpectedTagFoundMessage, properties));
            }

            return _writerContext.SourceInlines[index];
        }

        /// <summary>
        /// The container inline the tag pair stands for; for a tag pair with no Markdown form, the HTML inline of its
        /// start tag, which is no container.
        /// </summary>
        private Inline CreateInline(ITagPair tagPair)
        {
            var properties = tagPair.StartTagProperties;
            if (properties.MetaDataContainsKey("IsEmphasisInline"))
            {
                return new EmphasisInline
                {
                    DelimiterChar = properties.GetMetaData("DelimiterChar")[0],
                    DelimiterCount = int.Parse(properties.GetMetaData("DelimiterCount"), CultureInfo.InvariantCulture)
                };
            }

            if (properties.IsLinkInline())
            {
                return CreateLinkInline(tagPair);
            }

            if (_quickTagService.IsQuickInsert(tagPair, out var quickInsert) &&
                QuickTagsConstants.EmphasisMapping.TryGetValue(quickInsert, out var delimiter))
            {
                return new EmphasisInline { DelimiterChar = delimiter.Key, DelimiterCount = delimiter.Value };
            }

            return new HtmlInline(properties.TagContent);
        }

        private LinkInline CreateLinkInline(ITagPair tagPair)
        {
            var properties = tagPair.StartTagProperties;
            var link = new LinkInline
            {
                Url = _urlExtractor.ExtractUrlFromLinkTag(properties.TagContent),
                Title = GetTitle(tagPair.TagProperties.TagId.ToString()),
                IsClosed = true
            };

            if (properties.MetaDataContainsKey("ReferenceLinkLine"))
            {
                // The reference definition is written later: its consumer gives the link its label then.
                link.Reference = new LinkReferenceDefinition
                {
                    Line = int.Parse(properties.GetMetaData("ReferenceLinkLine"), CultureInfo.InvariantCulture)
                };
                _writerContext.LinkInlineWithReference.Add(link);
            }

            return link;
        }

        /// <summary>
        /// The (translated) title of a link: the sub-paragraph unit that names the link as its parent, or, where the
        /// units name no parent, the next title unit.
        /// </summary>
        private string GetTitle(string tagId)
        {
            var byParentId = _writerContext.SubparagrapsWithParentIdMetadataExist();
            var title = _writerContext.SubParagraphUnits.FirstOrDefault(unit =>
                !unit.DefaultContextContainsMetadata("SubParagraphType") &&
                (!byParentId || unit.GetDefaultContextMetadata("SubParagraphParentId") == tagId));
            if (title == null)
            {
                return null;
            }

            _writerContext.SubParagraphUnits.Remove(title);
            var paragraph = _fileProperties.Value.ContentRestriction != ContentRestriction.Preview ? title.Source : title.Target;
            return paragraph.ToString();
        }
    }
}
