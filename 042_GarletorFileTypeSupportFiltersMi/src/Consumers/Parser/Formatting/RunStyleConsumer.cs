/*
 * Handles a run style entity in one of two ways. If the entity is a w:rStyle whose w:val is
 * Hyperlink and the parser's current container is a hyperlink tag pair, the style is recorded on
 * that tag pair, and the tag pair is registered for formatting through
 * ContentFormattingPlaceholderService. Otherwise the w:val is stored as rStyle metadata on the
 * last formatting placeholder from FormattingContext. The hyperlink check runs first, so a
 * matching Hyperlink style never reaches the placeholder.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    internal class RunStyleConsumer
    {
        private readonly FormattingContext _formattingContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly ContentFormattingPlaceholderService _contentFormattingPlaceholderService;

        public RunStyleConsumer(FormattingContext formattingContext, DocxParserContext docxParserContext,
            ContentFormattingPlaceholderService contentFormattingPlaceholderService)
        {
            _formattingContext = formattingContext;
            _docxParserContext = docxParserContext;
            _contentFormattingPlaceholderService = contentFormattingPlaceholderService;
        }

        public virtual void Consume(Entity entity)
        {
            // A true result means the entity counts as handled by the hyperlink path, even when
            // nothing new was written. In that case the placeholder must not be touched.
            if (SetHyperlinkTagPairStyleMetadataAndFormattingProperty(entity))
            {
                return;
            }

            SetStyleMetadataOnPlaceholder(entity);
        }

        private void SetStyleMetadataOnPlaceholder(Entity entity)
        {
            Attribute styleAttribute = entity.GetAttributeByName("w:val");
            // Without a w:val there is no style name to record, so the placeholder keeps whatever
            // rStyle it already has.
            if (styleAttribute.IsEmpty())
            {
                return;
            }

            IPlaceholderTag lastFormattingPlaceholder = _formattingContext.LastFormattingPlaceholder;

            if (lastFormattingPlaceholder == null)
            {
                return;
            }

            // The old key is removed first so that the latest style wins. For example, a
            // placeholder holding Emphasis ends up holding only Strong after a later Strong style.
            if (lastFormattingPlaceholder.Properties.MetaDataContainsKey("rStyle"))
            {
                lastFormattingPlaceholder.Properties.RemoveMetaData("rStyle");
            }

            string w_valValue = styleAttribute.Value;
            lastFormattingPlaceholder.Properties.SetMetaData("rStyle", w_valValue);
        }

        private bool SetHyperlinkTagPairStyleMetadataAndFormattingProperty(Entity entity)
        {
            if (CanMergeHyperlinkStyleCfTagWithHyperlinkTagPair(entity))
            {
                // This cast cannot produce null, because IsInsideHyperlinkTagPair has already
                // confirmed that CurrentContainer is an ITagPair.
                var hyperlinkTagPair = _docxParserContext.CurrentContainer as ITagPair;
                var hyperlinkTagPairTagProperties = hyperlinkTagPair.TagProperties;

                // The w:rStyle key works as a once-only marker. A second Hyperlink style inside
                // the same tag pair adds no metadata and does not call AddFormatting again.
                if (!HyperlinkStyleMetadataWasSetBeforeOn(hyperlinkTagPairTagProperties))
                {
                    AddHyperlinkStyleMetadataOnHyperlinkTagPair(entity, hyperlinkTagPairTagProperties);
                    _contentFormattingPlaceholderService.AddFormatting(hyperlinkTagPair);
                }

                return true;
            }

            return false;
        }

        private static bool HyperlinkStyleMetadataWasSetBeforeOn(IAbstractTagProperties hyperlinkTagPairTagProperties)
        {
            return hyperlinkTagPairTagProperties.MetaDataContainsKey("w:rStyle");
        }

        private static void AddHyperlinkStyleMetadataOnHyperlinkTagPair(Entity entity,
            IAbstractTagProperties hyperlinkTagPairTagProperties)
        {
            // Two values are kept: the whole entity text under w:rStyle and the bare style name
            // under rStyle. The first one is also the marker that
            // HyperlinkStyleMetadataWasSetBeforeOn checks.
            hyperlinkTagPairTagProperties.SetMetaData("w:rStyle", entity.ToString());
            hyperlinkTagPairTagProperties.SetMetaData("rStyle", entity.GetAttributeByName("w:val").Value);
        }

        private bool CanMergeHyperlinkStyleCfTagWithHyperlinkTagPair(Entity entity)
        {
            return EntityIsHyperlinkStyle(entity) && IsInsideHyperlinkTagPair();
        }

        private static bool EntityIsHyperlinkStyle(Entity entity)
        {
            return entity.Name == "w:rStyle" && entity.GetAttributeValue("w:val") == "Hyperlink";
        }

        private bool IsInsideHyperlinkTagPair()
        {
            var tagPair = _docxParserContext.CurrentContainer as ITagPair;
            // The null check comes first because the current container may not be a tag pair. The
            // pair's TagContent must contain hyperlink for the merge to apply.
            return tagPair != null && tagPair.TagProperties.TagContent.Contains("hyperlink");
        }
    }
}
