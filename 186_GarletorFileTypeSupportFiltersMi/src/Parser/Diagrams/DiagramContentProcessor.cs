/*
 * Outputs the translatable content of a diagram that sits inside a graphic frame. Process sets the
 * illustration location, orders the points by position, using right-to-left order when the source
 * language is bidirectional, and then for each point outputs alternative text, a hyperlink over
 * the illustration and the text body, in that order. While a point is processed it is exposed
 * through the shared DiagramProcessorContext, and that reference is cleared afterwards.
 * SetLocationInDiagram and ExitCurrentLocation bracket the whole loop, so the location is entered
 * before any point and left after the last one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class DiagramContentProcessor
    {
        private readonly DiagramPointBodyDispatcherConfiguration _dispatcherConfiguration;
        private readonly ISourceLanguageProvider _sourceLanguageProvider;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly AltTextParagraphUnitOutputService _altTextParagaphUnitService;
        private readonly IllustrationHyperlinkProcessor _hyperlinkProcessor;
        private readonly IllustrationContentLocator _illustrationContentLocator;
        private readonly DiagramProcessorContext _diagramProcessorContext;

        public DiagramContentProcessor(DiagramPointBodyDispatcherConfiguration dispatcherConfiguration, ISourceLanguageProvider sourceLanguageProvider,
            PowerPointParserContext pointParserContext, AltTextParagraphUnitOutputService altTextParagaphUnitService, IllustrationContentLocator illustrationContentLocator,
            IllustrationHyperlinkProcessor hyperlinkProcessor, DiagramProcessorContext diagramProcessorContext)
        {
            _dispatcherConfiguration = dispatcherConfiguration;
            _sourceLanguageProvider = sourceLanguageProvider;
            _powerPointParserContext = pointParserContext;
            _altTextParagaphUnitService = altTextParagaphUnitService;
            _hyperlinkProcessor = hyperlinkProcessor;
            _diagramProcessorContext = diagramProcessorContext;
            _illustrationContentLocator = illustrationContentLocator;
        }

        public void Process(Diagram diagram, GraphicFrame parentFrame)
        {
            _illustrationContentLocator.SetLocationInDiagram(diagram, parentFrame);

            // A bidirectional source language makes the position comparer order points right to
            // left.
            var isBidiSource = LanguageCulture.IsBidiLanguage(_sourceLanguageProvider.SourceLanguage);
            var orderedPoints = diagram.GetOrderedPoints(isBidiSource);

            foreach (var point in orderedPoints)
            {
                // Every point takes the name of its parent frame, overwriting any name it had
                // before.
                point.Name = parentFrame.Name;
                // Routes dispatched from the point's text body can read the current point from
                // this shared context.
                _diagramProcessorContext.CurrentlyProcessedDiagramPoint = point;

                ProcessAlternativeText(point);
                ProcessHyperlink(point);
                ProcessDiagramPointText(point);
            }

            // Cleared after the loop so later code does not see a point from a finished diagram.
            _diagramProcessorContext.CurrentlyProcessedDiagramPoint = null;
            _illustrationContentLocator.ExitCurrentLocation();
        }

        /// <summary>
        /// Does nothing unless hyperlink extraction is enabled and the point has a hyperlink over
        /// the illustration.
        /// </summary>
        private void ProcessHyperlink(DiagramPoint diagramPoint)
        {
            var settings = _powerPointParserContext.Settings.CommonSettings;
            if (!settings.ExtractHyperlinks)
                return;

            if (diagramPoint.HyperlinkOverIllustration == null)
            {
                return;
            }

            var illustrationHyperlink = diagramPoint.HyperlinkOverIllustration;

            _hyperlinkProcessor.Process(illustrationHyperlink);
        }

        /// <summary>
        /// Alternative text is output only when the ExtractAlternativeText setting is on.
        /// </summary>
        private void ProcessAlternativeText(DiagramPoint diagramPoint)
        {
            var settings = _powerPointParserContext.Settings.CommonSettings;

            if (settings.ExtractAlternativeText)
            {
                _altTextParagaphUnitService.OutputAlternativeText(diagramPoint);
            }
        }

        /// <summary>
        /// Creates and configures a new dispatcher for each point, then publishes every entity of
        /// the point's text body in document order.
        /// </summary>
        private void ProcessDiagramPointText(DiagramPoint diagramPoint)
        {
            var dispatcher = new Dispatcher();
            _dispatcherConfiguration.Configure(dispatcher);

            foreach (var entity in diagramPoint.TextBody)
            {
                dispatcher.Publish(entity);
            }
        }
    }
}
