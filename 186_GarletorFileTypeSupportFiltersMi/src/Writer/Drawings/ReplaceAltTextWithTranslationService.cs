/*
 * Writes a drawing element with its alternative-text attributes replaced by translations. For each
 * alt-text paragraph unit, the translated text is extracted in attribute-ready form. The unit's
 * AltTextType metadata then picks whether that text goes into the title or descr attribute of a
 * cloned entity. The clone is written through the shared markup writer, and the entity is marked
 * as handled.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    internal class ReplaceAltTextWithTranslationService
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly PowerPointParagraphUnitTextExtractor _powerPointParagraphUnitTextExtractor;

        public ReplaceAltTextWithTranslationService(DispatchContext dispatchContext, DrawingTextWriterContext drawingTextWriterContext, PowerPointParagraphUnitTextExtractor powerPointParagraphUnitTextExtractor)
        {
            _dispatchContext = dispatchContext;
            _drawingTextWriterContext = drawingTextWriterContext;
            _powerPointParagraphUnitTextExtractor = powerPointParagraphUnitTextExtractor;
        }

        public void ReplaceWithParagraphUnitContent(Entity entity, IEnumerable<IParagraphUnit> altTextParagraphUnits)
        {
            Entity targetEntity = entity.Clone();

            // Units are applied in order, so a later unit with the same AltTextType overwrites an
            // earlier one. An empty sequence writes the entity with its attributes unchanged.
            foreach (IParagraphUnit altTextParagraphUnit in altTextParagraphUnits)
            {
                string convertedAltText = _powerPointParagraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(altTextParagraphUnit);

                string attributeName = altTextParagraphUnit.GetDefaultContextMetadata("AltTextType");
                // AltTextType values other than Title and Description match no case, so those
                // units leave the entity untouched.
                switch (attributeName)
                {
                    case "Title":
                        targetEntity.SetAttribute("title", convertedAltText);
                        break;
                    case "Description":
                        targetEntity.SetAttribute("descr", convertedAltText);
                        break;
                }
            }

            _drawingTextWriterContext.MarkupWriter.Write(targetEntity.ToString());

            // Handling is marked only after the replacement entity is written, which signals that
            // the original entity needs no further output.
            _dispatchContext.SetEntityHandled();
        }
    }
}
