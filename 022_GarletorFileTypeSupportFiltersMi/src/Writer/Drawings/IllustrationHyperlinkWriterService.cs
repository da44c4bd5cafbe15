/*
 * Rebuilds one illustration hyperlink from its translated paragraph units and records it in
 * IllustrationHyperlinksContext under the current drawing file name and the element's relationship
 * id. Units are applied in sequence according to their HyperlinkParagraphUnitType. A Uri unit sets
 * an external target and an EmailAddress unit sets an email target. An EmailSubject unit adds a
 * subject to an existing email target, and a Tooltip unit writes a copy of the element carrying
 * the translated tooltip. Order matters: a subject is kept only when an email address unit came
 * before it, and a later address or Uri unit replaces the target.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class IllustrationHyperlinkWriterService
    {
        /// <summary>
        /// Local name of the hlinkClick attribute whose value is stored as the hyperlink's
        /// relationship id.
        /// </summary>
        private const string IdAttribute = "id";

        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly IllustrationHyperlinksContext _illustrationHyperlinksContext;
        private readonly DispatchContext _dispatchContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public IllustrationHyperlinkWriterService(DrawingWriterContext drawingWriterContext, 
            IllustrationHyperlinksContext illustrationHyperlinksContext,
            DispatchContext dispatchContext,
            ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _drawingWriterContext = drawingWriterContext;
            _illustrationHyperlinksContext = illustrationHyperlinksContext;
            _dispatchContext = dispatchContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public void WriteHyperlinkEntity(Entity hyperlinkEntity,
            IEnumerable<IParagraphUnit> hyperlinkParagraphUnits)
        {
            var hyperlink = new IllustrationHyperlink()
            {
                DrawingFileName = _drawingWriterContext.CurrentIllustrationFileName
            };
            
            foreach (var paragraphUnit in hyperlinkParagraphUnits)
            {
                // Units with any other type value, or with no type value, fall through and are
                // ignored.
                switch (paragraphUnit.GetDefaultContextMetadata("HyperlinkParagraphUnitType"))
                {
                    case "Uri":
                        HandleUriParagraphUnit(paragraphUnit, hyperlink);
                        break;
                    case "EmailAddress":
                        HandleEmailAddressParagraphUnit(paragraphUnit, hyperlink);
                        break;
                    case "EmailSubject":
                        HandleEmailSubjectParagraphUnit(paragraphUnit, hyperlink);
                        break;
                    case "Tooltip":
                        HandleTooltipParagraphUnit(hyperlinkEntity, paragraphUnit, hyperlink);
                        break;
                }
            }

            var id = hyperlinkEntity.GetAttributeByLocalName(IdAttribute).Value;
            // An empty id leaves the relationship id as IllustrationHyperlink sets it.
            if (!string.IsNullOrEmpty(id))
            {
                hyperlink.Relationship.Id = id;
            }

            // One hyperlink is recorded on every call, even when no units were applied.
            _illustrationHyperlinksContext.Add(hyperlink);
        }

        private void HandleUriParagraphUnit(IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            // Unlike the email address, the external URI is taken as URI-escaped text.
            illustrationHyperlink.Uri = new ExternalUri(_paragraphUnitTextExtractor.ExtractUriEscapedTextFromActiveParagraph(paragraphUnit));
        }

        private void HandleEmailSubjectParagraphUnit(IParagraphUnit paragraphUnit, 
            IllustrationHyperlink illustrationHyperlink)
        {
            // The subject is dropped when the current target is not an email URI, for example when
            // no address unit has been applied yet.
            if (illustrationHyperlink.Uri is EmailUri emailUri)
            {
                // Ampersands still present after extraction become %26 so they cannot split the
                // subject from other mailto parameters.
                emailUri.Subject = _paragraphUnitTextExtractor.ExtractUriEscapedTextFromActiveParagraph(paragraphUnit)
                    .Replace("&", "%26");
            }
        }

        private void HandleEmailAddressParagraphUnit(IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            // The address is taken as plain text, without the URI escaping used for subjects and
            // external URIs.
            illustrationHyperlink.Uri = new EmailUri(_paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
        }

        private void HandleTooltipParagraphUnit(Entity hyperlinkEntity, IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            illustrationHyperlink.Tooltip = _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);
            // The tooltip is set on a clone, so the incoming entity keeps its original attributes.
            var hyperlinkEntityWithTooltip = hyperlinkEntity.Clone();
            hyperlinkEntityWithTooltip.SetAttribute("tooltip", illustrationHyperlink.Tooltip);

            // The entity is marked handled because the clone carrying the tooltip is written
            // directly, in the DrawingML namespace, through the shared markup writer.
            _dispatchContext.SetEntityHandled();
            var markupWriterNamespace = _drawingWriterContext.MarkupWriter.GetDrawingMLNamespace();
            _drawingWriterContext.MarkupWriter.WriteEntity(hyperlinkEntityWithTooltip, markupWriterNamespace);
        }
    }
}
