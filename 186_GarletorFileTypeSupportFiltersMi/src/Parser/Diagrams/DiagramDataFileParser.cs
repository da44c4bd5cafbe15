/*
 * Parses the data file of one diagram. Process stores the diagram as the current diagram in the
 * shared parser context and sets the hyperlink locator to that diagram. It then runs the
 * dispatching parser over the data file with the diagram data dispatcher configuration and leaves
 * the hyperlink location afterwards.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class DiagramDataFileParser
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly IFileService _fileService;
        private readonly DiagramDataDispatcherConfiguration _dispatcherConfiguration;
        private readonly IllustrationHyperlinkLocator _illustrationHyperlinkLocator;


        public DiagramDataFileParser(DiagramParserContext diagramParserContext, DispatchingParserService dispatchingParserService,
            IFileService fileService, DiagramDataDispatcherConfiguration dispatcherConfiguration,
            IllustrationHyperlinkLocator illustrationHyperlinkLocator)
        {
            _diagramParserContext = diagramParserContext;
            _dispatchingParserService = dispatchingParserService;
            _fileService = fileService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _illustrationHyperlinkLocator = illustrationHyperlinkLocator;
        }

        public void Process(Diagram diagram)
        {
            // Set before parsing so that code run during the parse can reach this diagram through
            // the shared context; it is not cleared afterwards and keeps pointing at the last
            // diagram processed.
            _diagramParserContext.CurrentDiagram = diagram;
            _illustrationHyperlinkLocator.SetLocationInDiagram(diagram);

            // DataFileFullPath is read when the parser service calls the factory, not when the
            // factory is created.
            Stream StreamFactory() => _fileService.Open(diagram.DataFileFullPath);

            _dispatchingParserService.Process(StreamFactory, _dispatcherConfiguration);
            // Pairs with SetLocationInDiagram above, so the locator is back at its previous
            // location once the parse has finished.
            _illustrationHyperlinkLocator.ExitCurrentLocation();
        }
    }
}
