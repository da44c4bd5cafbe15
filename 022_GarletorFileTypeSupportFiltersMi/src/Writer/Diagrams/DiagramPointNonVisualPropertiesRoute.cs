/*
 * Writes translated alternative text back onto diagram point non-visual property tags. For each
 * cNvPr tag that is not a closing tag, it looks up the current file's first alt title unit and
 * first alt description unit whose stored position equals the tag's position. If neither exists,
 * the tag is left unhandled. Otherwise the tag is marked handled, and a clone carrying the
 * translated title and descr attributes is written through the drawing context's markup writer
 * instead of the original.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal class DiagramPointNonVisualPropertiesRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public DiagramPointNonVisualPropertiesRoute(DispatchContext dispatchContext,
            DrawingWriterContext drawingWriterContext,
            ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _dispatchContext = dispatchContext;
            _drawingWriterContext = drawingWriterContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("cNvPr") || entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity's position is the key that ties this tag to the paragraph units recorded
            // under the non-visual properties position metadata.
            int nonVisualPropertiesEntityPosition = entity.Position;
            IParagraphUnit altTitleParagraphUnit = GetAltTitleParagraphUnit(nonVisualPropertiesEntityPosition);
            IParagraphUnit altDescParagraphUnit = GetAltDescParagraphUnit(nonVisualPropertiesEntityPosition);
            if (altTitleParagraphUnit == null && altDescParagraphUnit == null)
            {
                return;
            }
            // Reached only when at least one unit matched; with only a title match, only the title
            // attribute is set on the copy that is written.
            _dispatchContext.SetEntityHandled();
            WriteUpdatedProperties(entity, altTitleParagraphUnit, altDescParagraphUnit);
        }

        private IParagraphUnit GetAltTitleParagraphUnit(int entityPosition)
        {
            return
                _drawingWriterContext.GetAltTitleParagraphUnitsForCurrentFile()
                    .FirstOrDefault(pu => IsAltTextParagraphUnitForEntity(pu, entityPosition));
        }

        private IParagraphUnit GetAltDescParagraphUnit(int entityPosition)
        {
            return
                _drawingWriterContext.GetAltDescriptionParagraphUnitsForCurrentFile()
                    .FirstOrDefault(pu => IsAltTextParagraphUnitForEntity(pu, entityPosition));
        }

        /// <summary>
        /// Title and description units are matched by the same position metadata key. Units without
        /// that key never match, and a unit holding 17 matches only a cNvPr tag at position 17.
        /// </summary>
        private static bool IsAltTextParagraphUnitForEntity(IParagraphUnit paragraphUnit, int entityPosition)
        {
            if (!paragraphUnit.DefaultContextContainsMetadata(DiagramConstants.DiagramPointNonVisualPropertiesEntityPositionMetaKey))
            {
                return false;
            }
            int shapePropertiesEntityPosition = paragraphUnit.GetIntValueForDefaultContextMetaData(DiagramConstants.DiagramPointNonVisualPropertiesEntityPositionMetaKey);
            return shapePropertiesEntityPosition == entityPosition;
        }

        private void WriteUpdatedProperties(Entity entity,
            IParagraphUnit altTitleParagraphUnit,
            IParagraphUnit altDescParagraphUnit)
        {
            // Attributes are set on a clone, and the clone's text is what gets written.
            Entity updatedEntity = entity.Clone();
            if (altTitleParagraphUnit != null)
            {
                string altTitle = ExtractAltText(altTitleParagraphUnit);
                updatedEntity.SetAttribute("title", altTitle);
            }
            if (altDescParagraphUnit != null)
            {
                string altDescr = ExtractAltText(altDescParagraphUnit);
                updatedEntity.SetAttribute("descr", altDescr);
            }
            _drawingWriterContext.MarkupWriter.Write(updatedEntity.ToString());
        }

        /// <summary>
        /// Takes the backward-converted text of the unit's active paragraph in the form used for
        /// attributes, since the result becomes an attribute value.
        /// </summary>
        private string ExtractAltText(IParagraphUnit altTextParagraphUnit)
        {
            return _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(altTextParagraphUnit);
        }
    }
}
