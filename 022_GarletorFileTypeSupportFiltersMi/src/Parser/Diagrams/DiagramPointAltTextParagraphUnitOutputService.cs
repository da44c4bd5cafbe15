/*
 * Emits the alternative text of a diagram point as separate paragraph units, one for the title and
 * one for the description, each holding that text as its only source content. Each unit gets a
 * custom context info with a shared code, a title- or description-specific name and description,
 * and a silver colour. It also gets default context metadata naming the data model file, the
 * position of the point's non-visual properties entity, and whether it is a title or a
 * description. Finished units go to the content handler obtained from the factory at the moment of
 * output.
 */
using System;
using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DiagramPointAltTextParagraphUnitOutputService
    {
        /// <summary>
        /// A factory rather than a handler; it is invoked per unit, so the handler current at
        /// output time receives each unit.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly DiagramProcessorContext _diagramProcessorContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public DiagramPointAltTextParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler,
            DiagramProcessorContext diagramProcessorContext, GarletorFrameworkService garletorFrameworkService)
        {
            _contentHandler = contentHandler;
            _diagramProcessorContext = diagramProcessorContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void OutputAlternativeTextTitleParagraphUnit(DiagramPoint diagramPoint)
        {
            // A null or empty title means no unit at all, not an empty one.
            if (string.IsNullOrEmpty(diagramPoint.AlternativeTextTitle))
                return;

            var contextInfo = BuildAltTitleContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            var text = _garletorFrameworkService.CreateText(diagramPoint.AlternativeTextTitle);
            paragraphUnit.Source.Add(text);
            SetAltTitleMetadata(paragraphUnit, diagramPoint);
            _contentHandler.Invoke().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputAlternativeTextDescriptionParagraphUnit(DiagramPoint diagramPoint)
        {
            // The same rule applies to the description, so a point can yield zero, one or two
            // units.
            if (string.IsNullOrEmpty(diagramPoint.AlternativeTextDescription))
                return;

            var contextInfo = BuildAltDescriptionContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            var text = _garletorFrameworkService.CreateText(diagramPoint.AlternativeTextDescription);
            paragraphUnit.Source.Add(text);
            SetAltDescriptionMetadata(paragraphUnit, diagramPoint);
            _contentHandler.Invoke().ProcessParagraphUnit(paragraphUnit);
        }

        private IContextInfo BuildAltTitleContextInfo()
        {
            // The code is shared with the description context, so both kinds of unit share one
            // alternative text code and differ only by name and description.
            return _garletorFrameworkService.CreateCustomContextInfo(
                ExcelStringResources.AlternativeTextContextInformationCode,
                ExcelStringResources.AlternativeTitleContextInformationName,
                ExcelStringResources.AlternativeDiagramPointTitleContextInformationDescription,
                Color.Silver
            );
        }

        private IContextInfo BuildAltDescriptionContextInfo()
        {
            return _garletorFrameworkService.CreateCustomContextInfo(
                ExcelStringResources.AlternativeTextContextInformationCode,
                ExcelStringResources.AlternativeDescriptionContextInformationName,
                ExcelStringResources.AlternativeDiagramPointDescriptionContextInformationDescription,
                Color.Silver
            );
        }

        /// <summary>
        /// Metadata is layered: the type-specific setter calls SetAltTextMetadata, which calls
        /// SetDrawingMetadata, so every unit carries the file name, the entity position and the
        /// type.
        /// </summary>
        private void SetAltTitleMetadata(IParagraphUnit paragraphUnit, DiagramPoint diagramPoint)
        {
            SetAltTextMetadata(paragraphUnit, diagramPoint);
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, AlternativeTextConstants.AltTextTitleTypeMetaValue);
        }

        private void SetAltDescriptionMetadata(IParagraphUnit paragraphUnit, DiagramPoint diagramPoint)
        {
            SetAltTextMetadata(paragraphUnit, diagramPoint);
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, AlternativeTextConstants.AltTextDescriptionTypeMetaValue);
        }

        private void SetAltTextMetadata(IParagraphUnit paragraphUnit, DiagramPoint diagramPoint)
        {
            SetDrawingMetadata(paragraphUnit);
            // The position is written with the invariant culture so it reads as plain digits; for
            // example, 12 becomes "12" in any locale.
            paragraphUnit.SetDefaultContextMetadata(DiagramConstants.DiagramPointNonVisualPropertiesEntityPositionMetaKey, diagramPoint.NonVisualPropertiesEntityPosition.ToString(CultureInfo.InvariantCulture));
        }

        private void SetDrawingMetadata(IParagraphUnit paragraphUnit)
        {
            // CurrentlyProcessedDiagram must be set before any unit is emitted.
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, _diagramProcessorContext.CurrentlyProcessedDiagram.DataModelFileName);
        }
    }
}
