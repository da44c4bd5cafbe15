/*
 * Rebuilds Markdown image inlines from placeholder tags. The URL is pulled from the tag content by
 * the URL extractor. If ReferenceLinkLine metadata is present, the image gets a stub reference
 * holding only that line and is queued in LinkInlineWithReference for
 * LinkReferenceParagraphUnitConsumer to complete. Non-shortcut images take their alt text and
 * title from sub paragraph units held in the writer context, and each unit is removed once used.
 * The source paragraph is written except in preview, where the target is written.
 */
using System;
using System.Globalization;
using System.Linq;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    internal class ImagePlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;
        private readonly Lazy<INativeOutputFileProperties> _fileProperties;
        private readonly IMarkupDataExtendedVisitor _publisher;
        private readonly IUrlExtractorService _urlExtractor;

        public ImagePlaceholderConsumer(WriterContext writerContext, Lazy<INativeOutputFileProperties> fileProperties, IMarkupDataExtendedVisitor publisher, IUrlExtractorService urlExtractor) 
        {
            _writerContext = writerContext;
            _fileProperties = fileProperties;
            _publisher = publisher;
            _urlExtractor = urlExtractor;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            return message.Element.Properties.MetaDataContainsKey("IsShortcut");
        }

        public override void Consume(Message<IPlaceholderTag> message)
        {
            var imageInline = CreateImageInline(message.Element);
            _writerContext.AddInline(imageInline);
        }

        private LinkInline CreateImageInline(IPlaceholderTag placeholder)
        {
            // Only the exact ordinal string "True" marks a shortcut; "true" does not.
            var isShortCut = placeholder.Properties.GetMetaData("IsShortcut").Equals(bool.TrueString, StringComparison.Ordinal);

            var referenceLineMetadata = placeholder.Properties.GetMetaData("ReferenceLinkLine");

            var tagId = placeholder.TagProperties.TagId.ToString();
            var linkInline = CreateInline(placeholder, isShortCut, referenceLineMetadata);
            // Shortcut images skip alt and title, so their sub paragraph units stay in the
            // context.
            if (isShortCut)
            {
                return linkInline;
            }

            // The alt unit is taken before the title unit. Each lookup removes the unit it
            // matches.
            var altParagraphUnit = GetSubParagraphUnit("SubParagraphTypeAlt", tagId);
            SetAlternativeText(altParagraphUnit, linkInline);

            linkInline.Title = GetTitleSubParagraphUnitText("SubParagraphTypeTitle", tagId);

            return linkInline;
        }

        private LinkInline CreateInline(IPlaceholderTag placeholder, bool isShortCut, string referenceLineMetadata)
        {
            var linkInline = new LinkInline
            {
                IsImage = true,
                Url = GetUrl(placeholder),
                IsShortcut = isShortCut
            };
            if (!string.IsNullOrEmpty(referenceLineMetadata))
            {
                _writerContext.LinkInlineWithReference.Add(linkInline);
                // A non-numeric line value makes int.Parse throw FormatException. The parsed line
                // is the only key later used to match this image to its definition.
                linkInline.Reference = new LinkReferenceDefinition { Line = int.Parse(referenceLineMetadata, CultureInfo.InvariantCulture) };
            }

            return linkInline;
        }

        private string GetUrl(IPlaceholderTag placeholder)
        {
            return _urlExtractor.ExtractUrlFromImageTag(placeholder.TagProperties.TagContent);
        }

        private string GetTitleSubParagraphUnitText(string subParagraphType, string parentId)
        {
            var imageTitle = GetSubParagraphUnit(subParagraphType, parentId);
            // When no title unit is found, the title is an empty string.
            return imageTitle is not null ? GetActiveParagraph(imageTitle).ToString() : string.Empty;
        }

        private IParagraphUnit GetSubParagraphUnit(string subParagraphType, string parentId)
        {
            var hasSubparagraphWithParentId = _writerContext.SubparagrapsWithParentIdMetadataExist();
            // When the context reports that no unit carries parent-id metadata, the first unit of
            // the requested type is taken whatever its parent. Otherwise its parent id must equal
            // the tag id. For example, with tag id 5 and alt units for parents 4 and 5, the unit
            // for 5 is chosen.
            var subParagraphUnitOfType = _writerContext.SubParagraphUnits.FirstOrDefault(x => x.GetDefaultContextMetadata("SubParagraphType") == subParagraphType &&
                                                                         (!hasSubparagraphWithParentId ||
                                                                         x.GetDefaultContextMetadata("SubParagraphParentId") == parentId));
            if (subParagraphUnitOfType is null)
            {
                return null;
            }

            // Removing the unit means it is used only once, so the next image asking for the same
            // type gets the next unit.
            _writerContext.SubParagraphUnits.Remove(subParagraphUnitOfType);
            return subParagraphUnitOfType;
        }

        private void SetAlternativeText(IParagraphUnit altParagraphUnit, LinkInline imageInline)
        {
            if (altParagraphUnit is not null)
            {
                // The image is made the current inline while the publisher visits the alt
                // paragraph, and afterwards it is exited so that later inlines are not added under
                // it.
                _writerContext.SetInlineAsCurrent(imageInline);

                _publisher.VisitChildren(GetActiveParagraph(altParagraphUnit));

                _writerContext.ExitCurrentInline();
            }
        }

        private IParagraph GetActiveParagraph(IParagraphUnit paragraphUnit)
        {
            // In preview the translated target is used; in every other mode the source is used.
            return _fileProperties.Value.ContentRestriction != ContentRestriction.Preview ? paragraphUnit.Source : paragraphUnit.Target;
        }
    }
}
