/*
 * Handles diagram entities named "dsp:dataModelExt" by turning their "relId" attribute into the
 * path of a related drawing file, then parsing that file. CanHandle selects the entity by name.
 * Handle resolves the path against the relationships of the slide content file currently being
 * parsed, then passes a stream factory and the diagram drawing dispatcher configuration to the
 * dispatching parser service. The slide content locator must already point at the slide that
 * contains the entity when Handle runs.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class DataModelExtensionRoute : IRoute<Entity>
    {
        private readonly DiagramDrawingFileDispatcherConfiguration _configuration;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly IFileService _fileService;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly SlideContentLocator _slideContentLocator;

        public DataModelExtensionRoute(RelationshipsFileProcessor relationshipsFileProcessor,
            DispatchingParserService dispatchingParserService,
            IFileService fileService, DiagramDrawingFileDispatcherConfiguration configuration,
            SlideContentLocator slideContentLocator)
        {
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _dispatchingParserService = dispatchingParserService;
            _fileService = fileService;
            _configuration = configuration;
            _slideContentLocator = slideContentLocator;
        }

        /// <summary>
        /// Matches on the element name only; attributes are not checked here, so an entity without
        /// "relId" is still accepted and skipped later in ProcessDrawingFile.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (entity.Name != "dsp:dataModelExt")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var filePath = GetFilePathFromRelationship(entity);
            ProcessDrawingFile(filePath);
        }

        private void ProcessDrawingFile(string drawingFileFullPath)
        {
            // Only a null path stops processing here, and a null path comes from a missing or
            // empty "relId".
            if (drawingFileFullPath == null)
            {
                return;
            }

            // The parser service gets a factory rather than an open stream, so the file is opened
            // only when the service calls it.
            Stream StreamFactory() => _fileService.Open(drawingFileFullPath);

            _dispatchingParserService.Process(StreamFactory, _configuration);
        }

        /// <summary>
        /// Returns null when "relId" is missing or empty, an empty string when the current slide
        /// has no relationship with that id, and otherwise the relationship's full target path.
        /// </summary>
        private string GetFilePathFromRelationship(Entity entity)
        {
            var relationshipId = entity.GetAttributeValue("relId");

            if (string.IsNullOrEmpty(relationshipId))
            {
                return null;
            }

            // Relationship ids are scoped to the part that declares them, so the id is looked up
            // in the relationships of the slide content file currently being parsed.
            var currentSlideContentFile = _slideContentLocator.GetCurrentSlideContentFilePath();
            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(currentSlideContentFile);
            var relationship = relationships.GetRelationship(relationshipId);
            return relationship == null ? string.Empty : relationship.FullTargetPath;
        }
    }
}
