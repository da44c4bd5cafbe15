/*
 * Parses the data model part of a diagram whose element carries r:dm, r:lo, r:qs and r:cs
 * relationship ids. All four ids are resolved to targets and stored on the diagram context first,
 * even when the data model then turns out to be absent. The data model file is resolved under the
 * word folder and checked with IsInsideFolder and for existence. It is then parsed with the
 * injected shared dispatcher rather than a dispatcher of its own. Nesting states and the
 * relationship file are switched for the parse and restored in a finally block.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    /// <summary>
    /// Reads the parts of a diagram (dgm:relIds): its relationship ids name the data model, layout,
    /// quick style and colours parts; the data model part is parsed through the document's
    /// dispatcher, with its own relationships, and its text points are read there (the drawing
    /// part follows from the data model's end).
    /// </summary>
    internal class DiagramFileProcessorService
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly SharedContext _sharedContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
        private readonly IFileService _fileService;
        private readonly NestingContextsService _nestingContextsService;
        private readonly IDispatcher _dispatcher;

        public DiagramFileProcessorService(DiagramParserContext diagramParserContext, SharedContext sharedContext,
            RelationshipParserContext relationshipParserContext, RelationshipFilesProcessorService relationshipFilesProcessorService,
            IFileService fileService, NestingContextsService nestingContextsService, IDispatcher dispatcher)
        {
            _diagramParserContext = diagramParserContext;
            _sharedContext = sharedContext;
            _relationshipParserContext = relationshipParserContext;
            _relationshipFilesProcessorService = relationshipFilesProcessorService;
            _fileService = fileService;
            _nestingContextsService = nestingContextsService;
            _dispatcher = dispatcher;
        }

        public virtual void Process(Entity diagramEntity)
        {
            // A missing attribute or an unknown id leaves that member null (see GetTarget); only
            // DataModel decides whether parsing goes on.
            var diagramRelationship = new DiagramRelationshipFiles
            {
                DataModel = GetTarget(diagramEntity, "r:dm"),
                Layout = GetTarget(diagramEntity, "r:lo"),
                QuickStyle = GetTarget(diagramEntity, "r:qs"),
                Colors = GetTarget(diagramEntity, "r:cs")
            };
            // Set before the checks below, so later handlers see this diagram's record even when
            // its data model is missing or skipped.
            _diagramParserContext.DiagramRelationship = diagramRelationship;

            if (string.IsNullOrWhiteSpace(diagramRelationship.DataModel))
            {
                return;
            }

            var dataModelFilePath = Path.GetFullPath(Path.Combine(_sharedContext.ExtractedArchivePath, "word", diagramRelationship.DataModel));
            if (!ThemeFileProcessorService.IsInsideFolder(_sharedContext.ExtractedArchivePath, dataModelFilePath) || !_fileService.FileExists(dataModelFilePath))
            {
                return;
            }

            // Maps the diagram being processed to its data model target, e.g. id "d1" to
            // "diagrams/data1.xml", overwriting any earlier entry for that id; with no current id
            // nothing is recorded.
            if (_diagramParserContext.CurrentProcessedDiagramId != null)
            {
                _diagramParserContext.ChoiceDataFilePath[_diagramParserContext.CurrentProcessedDiagramId] = diagramRelationship.DataModel;
            }

            // The data model's relationships (to its drawing part) are in the "_rels" folder beside
            // it, e.g. "diagrams\_rels\data1.xml.rels".
            var dataModelRelationshipFile = Path.Combine(Path.GetDirectoryName(diagramRelationship.DataModel.Replace('/', '\\')) ?? string.Empty,
                "_rels", Path.GetFileName(diagramRelationship.DataModel) + ".rels").Replace('/', '\\');
            // Kept on the context as well as given to the parser, so handlers reached during the
            // data model parse can find the data model's relationship file.
            _diagramParserContext.ParentRelationshipFile = dataModelRelationshipFile;

            var dataModelParser = new DocumentParser();
            using (var fileStream = _fileService.Open(dataModelFilePath))
            {
                // Pushed before parsing and popped in the finally below, so nesting states opened
                // inside the data model do not remain for the outer document.
                _nestingContextsService.PushStates();
                dataModelParser.Initialize(fileStream, _dispatcher, _relationshipParserContext);
                dataModelParser.SetRelationshipFileProcessorToCurrentDocument(dataModelRelationshipFile);
                try
                {
                    // Called after the parser is switched to the data model's relationship file,
                    // so it runs while that file is current and before any of the data model's
                    // markup is read.
                    _relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFile();
                    dataModelParser.Parse();
                }
                finally
                {
                    dataModelParser.ResetRelationshipFileProcessorToPreviousDocument();
                    _nestingContextsService.PopStates();
                }
            }
        }

        /// <summary>
        /// Null when the attribute is missing or empty, or when the relationship context has no
        /// relationship for the id; otherwise that relationship's target as written.
        /// </summary>
        private string GetTarget(Entity diagramEntity, string attributeName)
        {
            var relationshipId = diagramEntity.GetAttributeValue(attributeName);
            if (string.IsNullOrEmpty(relationshipId))
            {
                return null;
            }

            return _relationshipParserContext.GetRelationship(relationshipId)?.Target;
        }
    }
}
