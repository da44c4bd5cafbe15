/*
 * Rebuilds a drawing hyperlink from translated paragraph units. It first narrows the hyperlink
 * units stored for the current drawing file to those whose relationship id and tooltip-based
 * unique id match the entity. From those units it assembles an IllustrationHyperlink out of the
 * URI, email address, email subject and tooltip texts. The filtered list lives in a field between
 * steps, so the file lookup must run before the entity filter. The hyperlink is registered only
 * when a URI was built, while a tooltip change is applied to the markup either way.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks
{
    internal class HyperlinkUpdater
    {
        private readonly DispatchContext _dispatchContext;
        private readonly HyperlinksContext _hyperlinksContext;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly PowerPointParagraphUnitTextExtractor _powerPointParagraphUnitTextExtractor;
        private readonly PptxTextConversionService _pptxTextConversionService;
        /// <summary>
        /// Working list shared by the private steps: it first holds every unit for the current
        /// drawing file and is then replaced by the subset that matches one entity. It is refilled
        /// on each call.
        /// </summary>
        private System.Collections.Generic.List<IParagraphUnit> _currentIllustrationParagraphUnits;
        
        public HyperlinkUpdater(DispatchContext dispatchContext, HyperlinksContext hyperlinksContext, DrawingTextWriterContext drawingTextWriterContext, PowerPointParagraphUnitTextExtractor powerPointParagraphUnitTextExtractor, PptxTextConversionService pptxTextConversionService)
        {
            _dispatchContext = dispatchContext;
            _hyperlinksContext = hyperlinksContext;
            _drawingTextWriterContext = drawingTextWriterContext;
            _powerPointParagraphUnitTextExtractor = powerPointParagraphUnitTextExtractor;
            _pptxTextConversionService = pptxTextConversionService;
        }

        /// <summary>
        /// Returns early, leaving the entity and the hyperlinks context untouched, when the drawing
        /// file has no hyperlink units or none of them match this entity. isInsideTextBody decides
        /// how a tooltip unit is applied.
        /// </summary>
        public void ProcessAndUpdateHyperlinkForIllustration(Entity entity, bool isInsideTextBody)
        {
            if (!GetParagraphUnitsForCurrentDrawingFile())
            {
                return;
            }

            if (!GetParagraphUnitsForCurrentEntity(entity))
            {
                return;
            }
            
            UpdateHyperlinkWithParagraphUnitContent(entity, isInsideTextBody);
        }

        private bool GetParagraphUnitsForCurrentDrawingFile()
        {
            var drawingRelativePath = _drawingTextWriterContext.CurrentRelativeDrawingFilePath;
            // The result is used without a null check, and an empty list ends processing.
            _currentIllustrationParagraphUnits = _hyperlinksContext.GetParagraphUnitsByDrawingFileName(drawingRelativePath);
            return _currentIllustrationParagraphUnits.Count != 0;
        }

        private bool GetParagraphUnitsForCurrentEntity(Entity entity)
        {
            // Value is read directly, so the entity is expected to carry an r:id attribute.
            var relId = entity.GetAttributeByName("r:id").Value;
            var hyperlinkUniqueId = GenerateHyperlinkUniqueId(entity, relId);
            // A unit matches only when both its HyperlinkRelId and its
            // IllustrationHyperlinkUniqueId metadata equal the values derived from this entity.
            // For example, r:id rId3 with a tooltip whose converted form is Next gives the unique
            // id rId3_Next.
            _currentIllustrationParagraphUnits = _currentIllustrationParagraphUnits.Where(p 
                => p.GetDefaultContextMetadata("HyperlinkRelId") == relId && 
                   p.GetDefaultContextMetadata("IllustrationHyperlinkUniqueId") == hyperlinkUniqueId).ToList();
            return _currentIllustrationParagraphUnits.Count != 0;
        }

        private string GenerateHyperlinkUniqueId(Entity entity, string relId)
        {
            var tooltip = entity.GetAttributeByLocalName("tooltip").Value;
            // The tooltip goes through the forward attribute conversion before joining, so the id
            // is built from converted text, not the raw attribute value.
            var backwardConvertedTooltip = _pptxTextConversionService.ConvertForwardForAttributeValue(tooltip);
            return relId + "_" + backwardConvertedTooltip;
        }

        private void UpdateHyperlinkWithParagraphUnitContent(Entity entity, bool isInsideTextBody)
        {
            // The hyperlink starts with only the drawing file name; the units below fill in its
            // URI and tooltip.
            var illustrationHyperlink = new IllustrationHyperlink
            {
                DrawingFileName = _drawingTextWriterContext.CurrentRelativeDrawingFilePath
            };

            foreach (var paragraphUnit in _currentIllustrationParagraphUnits)
            {
                var hyperlinkParagraphUnitType = paragraphUnit.GetDefaultContextMetadata("HyperlinkParagraphUnitType");
                // Units whose type is none of the four listed values are ignored. Order matters
                // for EmailSubject: it only has an effect if an earlier EmailAddress unit in the
                // list already set an EmailUri.
                switch (hyperlinkParagraphUnitType)
                {
                    case "Uri":
                        HandleUriParagraphUnit(paragraphUnit, illustrationHyperlink);
                        break;
                    case "EmailAddress":
                        HandleEmailAddressParagraphUnit(paragraphUnit, illustrationHyperlink);
                        break;
                    case "EmailSubject":
                        HandleEmailSubjectParagraphUnit(paragraphUnit, illustrationHyperlink);
                        break;
                    case "Tooltip":
                        // Inside a text body the tooltip is set on the given entity itself.
                        // Outside one, a modified clone is written out and the entity is marked
                        // handled.
                        if (isInsideTextBody)
                        {
                            HandleTooltipFromRunOfTtextParagraphUnit(entity, paragraphUnit, illustrationHyperlink);
                        }
                        else
                        {
                            HandleTooltipParagraphUnit(entity, paragraphUnit, illustrationHyperlink);
                        }

                        break;
                 }
            }

            var relId = entity.GetAttributeByName("r:id").Value;
            // The relationship id is copied only when it is non-empty; otherwise Relationship.Id
            // keeps whatever value the object was created with.
            if (!string.IsNullOrEmpty(relId))
            {
                illustrationHyperlink.Relationship.Id = relId;
            }

            // When no Uri was built, for example when only a Tooltip unit matched, nothing is
            // registered, although any tooltip change has already reached the markup.
            if (illustrationHyperlink.Uri != null)
            {
                _hyperlinksContext.AddHyperlink(illustrationHyperlink);
            }
        }

        private void HandleUriParagraphUnit(IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            // The URI text is taken in its URI-escaped form and wrapped as an external URI. A
            // later Uri or EmailAddress unit in the list replaces it.
            illustrationHyperlink.Uri = new ExternalUri(_powerPointParagraphUnitTextExtractor.ExtractUriEscapedTextFromActiveParagraph(paragraphUnit));
        }

        private void HandleEmailAddressParagraphUnit(IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            // Unlike the URI and subject texts, the email address is extracted without URI
            // escaping.
            illustrationHyperlink.Uri = new EmailUri(_powerPointParagraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
        }

        private void HandleEmailSubjectParagraphUnit(IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            var emailUri = illustrationHyperlink.Uri as EmailUri;
            if (emailUri != null)
            {
                // After escaping, any ampersand left in the subject becomes %26, so it cannot be
                // read as a separator between mailto query parameters.
                emailUri.Subject = _powerPointParagraphUnitTextExtractor.ExtractUriEscapedTextFromActiveParagraph(paragraphUnit).Replace("&", "%26");
            }
        }

        private void HandleTooltipParagraphUnit(Entity entity, IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            // The clone gets the translated tooltip and is written as text straight to the markup
            // writer. The dispatch context is then told that this entity has been handled, while
            // the original entity itself stays unchanged.
            var newEntity = entity.Clone();
            var convertedText = _powerPointParagraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);
            illustrationHyperlink.Tooltip = convertedText;
            newEntity.SetAttribute("tooltip", illustrationHyperlink.Tooltip);
            _dispatchContext.SetEntityHandled();
            _drawingTextWriterContext.MarkupWriter.Write(newEntity.ToString());
        }

        private void HandleTooltipFromRunOfTtextParagraphUnit(Entity entity, IParagraphUnit paragraphUnit, IllustrationHyperlink illustrationHyperlink)
        {
            // Here the passed-in entity is changed in place; nothing is written and the entity is
            // not marked handled.
            var convertedText = _powerPointParagraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);
            illustrationHyperlink.Tooltip = convertedText;
            entity.SetAttribute("tooltip", illustrationHyperlink.Tooltip);
        }
    }
}
