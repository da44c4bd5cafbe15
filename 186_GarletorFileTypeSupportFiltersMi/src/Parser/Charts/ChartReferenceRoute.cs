/*
 * Handles a chart reference on a slide by resolving the relationship id against the relationships
 * of the current slide part, and stops if the target file is missing. It stores the chart's full
 * and relative paths in the shared charts context, parses the chart part with the chart dispatcher
 * configuration, then reports progress for that file. The context is written before parsing
 * because routes that run during that parse, such as ChartExternalDataRoute, read ChartFilePath
 * from it.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    /// <summary>
    /// Reads the chart part a graphic frame refers to (c:chart r:id): the part is parsed at once,
    /// and the chart it gives becomes the graphic frame's.
    /// </summary>
    internal class ChartReferenceRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";

        private readonly ChartsContext _chartsContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ChartDispatcherConfiguration _chartDispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public ChartReferenceRoute(ChartsContext chartsContext, RelationshipsFileProcessor relationshipsFileProcessor,
            SlideContentLocator slideContentLocator, IFileService fileService, DispatchingParserService dispatchingParserService,
            ChartDispatcherConfiguration chartDispatcherConfiguration, ProgressTracker progressTracker)
        {
            _chartsContext = chartsContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _slideContentLocator = slideContentLocator;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _chartDispatcherConfiguration = chartDispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public bool CanHandle(Entity entity)
        {
            // Requires the id attribute, so Handle can read its value without checking for it
            // again.
            return entity.LocalNameIs("chart") && entity.IsStartOrEmptyTag() && entity.HasAttributeWithLocalName(IdAttribute);
        }

        public void Handle(Entity entity)
        {
            var relationshipId = entity.GetAttributeByLocalName(IdAttribute).Value;
            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_slideContentLocator.GetCurrentSlideContentFilePath());
            var chartRelationship = relationships.GetRelationship(relationshipId);
            // A relationship that is missing, has no full target path or points to an absent file
            // is skipped silently, and the context is then left untouched.
            if (chartRelationship?.FullTargetPath == null || !_fileService.FileExists(chartRelationship.FullTargetPath))
            {
                return;
            }

            var chartFilePath = chartRelationship.FullTargetPath;
            var partRelativePath = _slideContentLocator.GetCurrentSlideContentRelativeFilePath() ?? string.Empty;
            _chartsContext.ChartFilePath = chartFilePath;
            // Joins the folder of the slide part's relative path with the relationship's Target as
            // written, without resolving it: for a slide under ppt/slides and a target of
            // ../charts/chart1.xml, the result keeps the .. segment.
            _chartsContext.ChartFileRelativePath = Path.Combine(Path.GetDirectoryName(partRelativePath) ?? string.Empty, chartRelationship.Target);
            // The file is passed as a function that opens it, which leaves the opening to the
            // parser.
            _dispatchingParserService.Process(() => _fileService.Open(chartFilePath), _chartDispatcherConfiguration);
            _progressTracker.ReportProgressForCurrentFile(chartFilePath);
        }
    }
}
