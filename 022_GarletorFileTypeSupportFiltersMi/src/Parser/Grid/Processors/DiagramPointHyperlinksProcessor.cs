/*
 * Emits paragraph units for one diagram point's hyperlink: the link target and the tooltip, with
 * email links split into address and subject. Process filters the hyperlink, then lets the URI
 * object choose VisitExternalUri or VisitEmailUri. The point is stored in a field beforehand
 * because those visitor methods receive only the URI. Each unit gets a type tag plus common
 * metadata, including the file name of the diagram held in the shared DiagramProcessorContext, so
 * that context must be set before Process runs.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class DiagramPointHyperlinksProcessor : IHyperlinkUriVisitor
    {
        private readonly DiagramProcessorContext _diagramProcessorContext;
        private readonly IllustrationHyperlinkParagraphUnitService _hyperlinkParagraphUnitService;
        /// <summary>
        /// The point whose URI is being visited; it is set just before AcceptVisitor, read by the
        /// Visit methods, and not cleared afterwards.
        /// </summary>
        private DiagramPoint _diagramPoint;

        public DiagramPointHyperlinksProcessor(DiagramProcessorContext diagramProcessorContext,
                                               IllustrationHyperlinkParagraphUnitService hyperlinkParagraphUnitService)
        {
            _diagramProcessorContext = diagramProcessorContext;
            _hyperlinkParagraphUnitService = hyperlinkParagraphUnitService;
        }

        public void Process(DiagramPoint diagramPoint)
        {
            if (diagramPoint.Hyperlink == null)
            {
                return;
            }

            // The URI units come before the tooltip unit. The tooltip is still handled when the
            // checks in ProcessHyperlink reject the link.
            ProcessHyperlink(diagramPoint);
            ProcessHyperlinkTooltip(diagramPoint);
        }

        private void ProcessHyperlink(DiagramPoint diagramPoint)
        {
            var hyperlink = diagramPoint.Hyperlink;

            // Only a link with a relationship, TargetMode exactly "External" and a non-empty
            // escaped target reaches the visitor; any other TargetMode returns here without
            // output.
            if (hyperlink.Relationship == null)
            {
                return;
            }

            if (hyperlink.Relationship.TargetMode != "External")
            {
                return;
            }

            if (string.IsNullOrEmpty(hyperlink.Relationship.TargetWithUrlEscapes))
            {
                return;
            }

            // This must precede AcceptVisitor, since the visitor callbacks read the point from
            // this field.
            _diagramPoint = diagramPoint;
            hyperlink.Uri.AcceptVisitor(this);
        }

        private void ProcessHyperlinkTooltip(DiagramPoint diagramPoint)
        {
            if (string.IsNullOrEmpty(diagramPoint.Hyperlink.Tooltip))
            {
                return;
            }

            var paragraphUnit = _hyperlinkParagraphUnitService.CreateParagraphUnitForTooltip(diagramPoint.Hyperlink);
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "Tooltip");
            OutputParagraphUnit(diagramPoint, paragraphUnit);
        }

        private void OutputEmailHyperlinkParagraphUnits(DiagramPoint diagramPoint, EmailUri emailUri)
        {
            var paragraphUnit = _hyperlinkParagraphUnitService.CreateParagraphUnitForEmailAddress(emailUri.EmailAddress);
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "EmailAddress");
            OutputParagraphUnit(diagramPoint, paragraphUnit);

            // The address unit is output for every email link; the subject gets a second unit only
            // when it is non-empty.
            if (!string.IsNullOrEmpty(emailUri.Subject))
            {
                paragraphUnit = _hyperlinkParagraphUnitService.CreateParagraphUnitForEmailSubject(emailUri.Subject);
                paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "EmailSubject");
                OutputParagraphUnit(diagramPoint, paragraphUnit);
            }
        }

        public void VisitExternalUri(ExternalUri externalUri)
        {
            // The unit is built from the whole hyperlink of the stored point, not from the visited
            // URI object.
            var paragraphUnit = _hyperlinkParagraphUnitService.CreateParagraphUnitForUri(_diagramPoint.Hyperlink);
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "Uri");
            OutputParagraphUnit(_diagramPoint, paragraphUnit);
        }

        public void VisitEmailUri(EmailUri emailUri)
        {
            OutputEmailHyperlinkParagraphUnits(_diagramPoint, emailUri);
        }

        private void OutputParagraphUnit(DiagramPoint diagramPoint, IParagraphUnit paragraphUnit)
        {
            SetCommonHyperlinkMetadata(diagramPoint, paragraphUnit);
            _hyperlinkParagraphUnitService.OutputParagraphUnit(paragraphUnit);
        }

        private void SetCommonHyperlinkMetadata(DiagramPoint diagramPoint, IParagraphUnit paragraphUnit)
        {
            // The position is formatted with the invariant culture, so the stored metadata text
            // does not vary with the machine's culture settings.
            paragraphUnit.SetDefaultContextMetadata(DiagramConstants.DiagramPointHyperlinkEntityPositionMetaKey, diagramPoint.HyperlinkEntityPosition.ToString(CultureInfo.InvariantCulture));
            // Reads the diagram from the shared context, which DiagramProcessor sets before it
            // processes any points.
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, _diagramProcessorContext.CurrentlyProcessedDiagram.DataModelFileName);
        }
    }
}
