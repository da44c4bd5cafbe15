/*
 * Sorts the parts of an Excel package by content type and records each part's relative path in the
 * writer context for that kind of part. The constructor keeps the injected contexts and adds one
 * handler per part kind to the inherited Handlers list. Each handler takes a relative path and a
 * content type, and acts only when the content type matches the one it checks. Kinds with one part
 * per package (styles, shared strings, persons, the three property parts) set a single property.
 * Kinds with many parts (themes, comments, threaded comments, drawings, charts, diagram data)
 * append to a collection.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Archive
{
    using Core.Archive;
    using Core.Context.DrawingML;
    using Core.Parser.ProgressTracking;
    using Core.Services;
    using Drawings;
    using DocumentProperties;
    using Styles;
    using SharedStrings;
    using Comments;
    using ThreadedComments;
    using Persons;

    /// <summary>
    /// Only passes the XML document service and progress tracker to the base class; its own job is
    /// to fill the contexts through the handlers it registers.
    /// </summary>
    internal class ArchivePartPathsIdentifierWriter : ArchivePartPathsIdentifier
    {
        /// <summary>
        /// The contexts are injected and only written to in this class, so the paths recorded here
        /// are visible to any other holder of the same context objects.
        /// </summary>
        private readonly StylesWriterContext _stylesWriterContext;
        private readonly ThemeWriterContext _themeWriterContext;
        private readonly SharedStringsWriterContext _sharedStringsWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        private readonly PersonsWriterContext _personsWriterContext;
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly XlsxDocumentPropertiesWriterContext _xlsxDocumentPropertiesWriterContext;

        public ArchivePartPathsIdentifierWriter(
            SharedStringsWriterContext sharedStringsWriterContext,
            StylesWriterContext stylesWriterContext,
            ThemeWriterContext themeWriterContext,
            IXmlDocumentService xmlDocumentService,
            CommentWriterContext commentWriterContext,
            ThreadedCommentWriterContext threadedCommentWriterContext,
            PersonsWriterContext personsWriterContext,
            ProgressTracker progressTracker,
            DrawingWriterContext drawingWriterContext,
            XlsxDocumentPropertiesWriterContext xlsxDocumentPropertiesWriterContext) : base(xmlDocumentService,
            progressTracker)
        {
            _stylesWriterContext = stylesWriterContext;
            _themeWriterContext = themeWriterContext;
            _sharedStringsWriterContext = sharedStringsWriterContext;
            _commentWriterContext = commentWriterContext;
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _personsWriterContext = personsWriterContext;
            _drawingWriterContext = drawingWriterContext;
            _xlsxDocumentPropertiesWriterContext = xlsxDocumentPropertiesWriterContext;
            
            // Every handler checks a content type that no other handler checks, so at most one
            // handler records a given part and the order of registration does not change the
            // result.
            Handlers.Add((relativePath, contentType) => HandlePathToStylePart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToThemePart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToSharedStringsPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToCommentPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToThreadedCommentPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToPersonsPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToDrawingPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToChartPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToDiagramPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToCorePropertiesPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToExtendedPropertiesPart(relativePath, contentType));
            Handlers.Add((relativePath, contentType) => HandlePathToCustomPropertiesPart(relativePath, contentType));
        }

        private void HandlePathToStylePart(string relativePath, string contentType)
        {
            // String == is an ordinal, case-sensitive comparison, so a content type that differs
            // in case or carries parameters matches no handler and the part's path is not
            // recorded.
            if (contentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml")
            {
                // Overwrites rather than appends, so if two styles parts were reported, the later
                // one would be kept.
                _stylesWriterContext.StylesPath = relativePath;
            }
        }

        private void HandlePathToThemePart(string relativePath, string contentType)
        {
            if (contentType != "application/vnd.openxmlformats-officedocument.theme+xml") return;
            // Appends without checking, so the same path reported twice appears twice in the list.
            _themeWriterContext.RelativeThemePaths.Add(relativePath);
        }

        private void HandlePathToSharedStringsPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml")
            {
                // A single path; a package reporting no shared strings part leaves this property
                // untouched.
                _sharedStringsWriterContext.SharedStringsPath = relativePath;
            }
        }
        
        private void HandlePathToCommentPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml")
            {
                // Legacy cell comments; threaded comments are matched separately by their own
                // content type below.
                _commentWriterContext.CommentRelativePaths.Add(relativePath);
            }
        }

        private void HandlePathToThreadedCommentPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.ms-excel.threadedcomments+xml")
            {
                // Threaded comments use a Microsoft-specific content type rather than an Open XML
                // one, so they need their own handler.
                _threadedCommentWriterContext.ThreadedCommentRelativePaths.Add(relativePath);
            }
        }

        private void HandlePathToPersonsPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.ms-excel.person+xml")
            {
                // Overwrites on each match, so the last persons part reported wins.
                _personsWriterContext.PersonsRelativeFilePath = relativePath;    
            }
        }

        private void HandlePathToDrawingPart(string relativePath, string contentType)
        {
            // Accepts both sheet drawings and chart-shape drawings, the shapes drawn inside a
            // chart, and puts both kinds in the same list.
            if (contentType == "application/vnd.openxmlformats-officedocument.drawing+xml" || contentType == "application/vnd.openxmlformats-officedocument.drawingml.chartshapes+xml")
            {
                _drawingWriterContext.DrawingFilesRelativePaths.Add(relativePath);
            }
        }

        private void HandlePathToChartPart(string relativePath, string contentType)
        {
            // Chart parts go to the drawing context but into a separate list from the drawing
            // parts above.
            if (contentType != "application/vnd.openxmlformats-officedocument.drawingml.chart+xml") return;
            _drawingWriterContext.ChartFilesRelativePaths.Add(relativePath);
        }

        private void HandlePathToDiagramPart(string relativePath, string contentType)
        {
            // Only the diagram data model part is matched; diagram parts with other content types
            // fall through every handler.
            if (contentType != "application/vnd.openxmlformats-officedocument.drawingml.diagramData+xml") return;
            _drawingWriterContext.DiagramDataModelFilesRelativePaths.Add(relativePath);
        }

        private void HandlePathToCorePropertiesPart(string relativePath, string contentType)
        {
            // The core, extended and custom properties parts share one context, each with its own
            // path property.
            if (contentType != "application/vnd.openxmlformats-package.core-properties+xml") return;
            _xlsxDocumentPropertiesWriterContext.CorePropertiesRelativeFilePath = relativePath;
        }

        private void HandlePathToExtendedPropertiesPart(string relativePath, string contentType)
        {
            if (contentType != "application/vnd.openxmlformats-officedocument.extended-properties+xml") return;
            // Overwrites on each match, as the core properties handler does.
            _xlsxDocumentPropertiesWriterContext.ExtendedPropertiesRelativeFilePath = relativePath;
        }

        private void HandlePathToCustomPropertiesPart(string relativePath, string contentType)
        {
            // A package with no custom properties part leaves this path as it was.
            if (contentType != "application/vnd.openxmlformats-officedocument.custom-properties+xml") return;
            _xlsxDocumentPropertiesWriterContext.CustomPropertiesRelativeFilePath = relativePath;
        }
        
    }
}
