/*
 * Parses a diagram's drawing part through the shared dispatcher when the current diagram
 * relationship names one. The name is resolved under the extracted archive's word folder, checked
 * to stay inside the archive folder and to exist, then parsed with a new document parser. The
 * nesting context states are pushed before the parse and popped after it, so the nested parse runs
 * between them. A missing relationship, blank name, path outside the folder or absent file makes
 * Process return without doing anything.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    class DrawingFileProcessorService
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly SharedContext _sharedContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly IFileService _fileService;
        private readonly NestingContextsService _nestingContextsService;
        private readonly IDispatcher _dispatcher;

        public DrawingFileProcessorService(DiagramParserContext diagramParserContext, SharedContext sharedContext, 
            RelationshipParserContext relationshipParserContext, IFileService fileService, NestingContextsService nestingContextsService, IDispatcher dispatcher)
        {
            _diagramParserContext = diagramParserContext;
            _sharedContext = sharedContext;
            _relationshipParserContext = relationshipParserContext;
            _fileService = fileService;
            _nestingContextsService = nestingContextsService;
            _dispatcher = dispatcher;
        }

        public virtual void Process()
        {
            if (_diagramParserContext.DiagramRelationship == null)
            {
                return;
            }

            var drawingFileName = _diagramParserContext.DiagramRelationship.Drawing;
            if (string.IsNullOrWhiteSpace(drawingFileName))
            {
                return;
            }

            // The drawing name comes from relationship data inside the package. It is joined under
            // the word subfolder, so a name that contains ".." segments can point elsewhere, and
            // the next check catches that.
            var drawingFilePath = Path.Combine(_sharedContext.ExtractedArchivePath, @"word\", drawingFileName);
            if (!IsInsideFolder(drawingFilePath, _sharedContext.ExtractedArchivePath))
            {
                return;
            }

            var fileInfo = _fileService.GetFileInfo(drawingFilePath);

            if (!fileInfo.Exists)
            {
                return;
            }

            var fileStream = _fileService.Open(drawingFilePath);

            // The parse below runs between the push and the pop, so the surrounding parser's
            // nesting states are saved first and brought back once the drawing part is parsed.
            _nestingContextsService.PushStates();

            var diagramParser = new DocumentParser();
            diagramParser.Initialize(fileStream, _dispatcher, _relationshipParserContext);
            diagramParser.Parse();

            _nestingContextsService.PopStates();
        }

        /// <summary>
        /// Normalizes the folder by combining it with ".", resolving it to a full path and making
        /// sure it ends in a separator. It then compares the full target path as a case-insensitive
        /// prefix. For example, with folder C:\x, the path C:\x\word\..\..\y.xml resolves to
        /// C:\y.xml and fails. The trailing separator also stops C:\xy\a.xml from matching C:\x. A
        /// null folder is treated as empty.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            var folderPath = Path.GetFullPath(Path.Combine(folder ?? string.Empty, "."));
            if (!folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folderPath += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
