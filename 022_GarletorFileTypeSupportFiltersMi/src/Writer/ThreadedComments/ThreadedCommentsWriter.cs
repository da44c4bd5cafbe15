/*
 * Rebuilds the threaded comments part of each worksheet in the extracted target archive. For every
 * worksheet the writer context lists, the threaded-comment relationship of that worksheet locates
 * the part. The part is then rebuilt cell by cell from three sources: original comment entities,
 * translated paragraph units, and comment markers. Cells are the union of original and marker
 * cells, ordered by their full reference. Translated comments keep their original ids, dates,
 * authors and parent links. Each marker comment gets a fresh GUID id and a person id, and uses the
 * cell's first original comment as its parent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments
{
    internal class ThreadedCommentsWriter : IArchivePartWriter
    {
        /// <summary>
        /// Relationship type looked up in each worksheet's relationships to find its threaded
        /// comments part.
        /// </summary>
        private const string TypeComments = "http://schemas.microsoft.com/office/2017/10/relationships/threadedComment";
        /// <summary>
        /// Set for each output file before any tag is written. Every helper that emits a tag reads
        /// it, so it must be assigned before WriteStartComments runs.
        /// </summary>
        private string _spreadsheetMLNamespace;

        private readonly ExcelWriterContext _excelWriterContext;
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        private readonly IFileService _fileService;
        private readonly ThreadedCommentsContext _threadedCommentsContext;
        private readonly ThreadedCommentMarkupDataVisitor _threadedCommentMarkupDataVisitor;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly PersonsWriterContext _personsWriterContext;
        private readonly IGuidGenerator _guidGenerator;

        public ThreadedCommentsWriter(ExcelWriterContext excelWriterContext,
            ThreadedCommentWriterContext threadedCommentWriterContext,
            ThreadedCommentMarkupDataVisitor threadedCommentMarkupDataVisitor,
            IFileService fileService,
            ThreadedCommentsContext threadedCommentsContext,
            ActiveContentParagraphService activeContentParagraphService,
            XlsxTextConversionService xlsxTextConversionService,
            RelationshipsFileProcessor relationshipsFileProcessor,
            WorksheetWriterContext worksheetWriterContext,
            PersonsWriterContext personsWriterContext,
            IGuidGenerator guidGenerator)
        {
            _excelWriterContext = excelWriterContext;
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _threadedCommentMarkupDataVisitor = threadedCommentMarkupDataVisitor;
            _fileService = fileService;
            _threadedCommentsContext = threadedCommentsContext;
            _activeContentParagraphService = activeContentParagraphService;
            _xlsxTextConversionService = xlsxTextConversionService;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _worksheetWriterContext = worksheetWriterContext;
            _personsWriterContext = personsWriterContext;
            _guidGenerator = guidGenerator;
        }

        public void Execute()
        {
            WriteTargetCommentsFiles();
        }

        /// <summary>
        /// Worksheet paths are relative to the "xl" folder of the extracted archive. Worksheets
        /// without a threaded-comment relationship are skipped. The relationship target becomes a
        /// full archive path, which serves both as the key into the contexts and as the output
        /// location inside the archive folder.
        /// </summary>
        private void WriteTargetCommentsFiles()
        {
            WriterInformation writerInformation = _excelWriterContext.WriterInformation;

            string targetArchiveFolderPath = writerInformation.ExtractedArchivePath;
            IEnumerable<string> worksheetRelativePaths = _worksheetWriterContext.WorksheetRelativePaths;
            foreach (string worksheetRelativePath in worksheetRelativePaths)
            {
                string worksheetPath = Path.Combine(targetArchiveFolderPath, "xl", worksheetRelativePath);
                string commentRelativePath = _relationshipsFileProcessor.LoadTargetFromRelationship(worksheetPath, TypeComments);
                if (string.IsNullOrEmpty(commentRelativePath))
                {
                    continue;
                }

                string threadedCommentFile = ArchivePaths.RelationshipCommentFileWithFullPath(commentRelativePath);

                string targetFilePath = BuildTargetFilePath(targetArchiveFolderPath, threadedCommentFile);

                WriteTargetCommentFile(threadedCommentFile, targetFilePath);
            }
        }

        /// <summary>
        /// Creates the file's parent folder if it is missing, then returns the combined path for
        /// writing.
        /// </summary>
        private string BuildTargetFilePath(string targetArchiveFolderPath, string relativePath)
        {
            string targetFilePath = Path.Combine(targetArchiveFolderPath, relativePath);

            EnsureTargetFolderExists(targetFilePath);

            return targetFilePath;
        }

        /// <summary>
        /// Leaves the file untouched when nothing was extracted and no marker was added for it.
        /// Otherwise it opens the file for UTF-8 writing and wraps it in a markup writer that uses
        /// the shared namespace map. It then writes the declaration, the root element, the comments
        /// of each cell and the closing tag, in that order.
        /// </summary>
        private void WriteTargetCommentFile(string threadedCommentFile, string targetFilePath)
        {
            if (_threadedCommentWriterContext.HasNoCommentsExtractedForTranslation(threadedCommentFile)
                && _threadedCommentWriterContext.HasNoCommentsMarkers(threadedCommentFile))
            {
                return;
            }

            using (TextWriter reader = _fileService.Write(targetFilePath, Encoding.UTF8))
            {
                MarkupWriter markupWriter = new MarkupWriter(reader)
                {
                    XmlNamespaceMap = _threadedCommentWriterContext.XmlNamespaceMap
                };

                // The threaded comments namespace for all tags in this file is taken from the map
                // here.
                _spreadsheetMLNamespace = markupWriter.GetSpreadsheetThreadedCommentsNamespace();
                // Ordering compares full references as strings, so for example "A10" is written
                // before "A2".
                IEnumerable<CellReference> cellReferences = UnionCommentsCellReferences(ArchivePaths.RelationshipCommentFileWithFullPath(threadedCommentFile)).OrderBy(cellReference => cellReference.FullReference).ToList();
                // With no cells to write, the method returns before any declaration or root
                // element is written.
                if (!cellReferences.Any())
                {
                    return;
                }

                markupWriter.WriteStandardXmlDeclaration();
                WriteStartComments(markupWriter);

                foreach (CellReference cellReference in cellReferences)
                {
                    WriteCommentByCellReference(threadedCommentFile, cellReference, markupWriter);
                }

                WriteEndComments(markupWriter);
            }
        }

        /// <summary>
        /// Declares the threaded comments namespace on the root element and adds every other
        /// namespace from the map. The main namespace is filtered out of that list so it is not
        /// declared twice.
        /// </summary>
        private void WriteStartComments(MarkupWriter markupWriter)
        {
            List<string> spreadhsheetThreadedCommentsNamespaceList = _threadedCommentWriterContext.XmlNamespaceMap.GetSpreadsheetThreadedCommentsNamespaceList();

            markupWriter.WriteStartTagWithXmlnsDeclaration(
                "ThreadedComments", 
                _spreadsheetMLNamespace,
                spreadhsheetThreadedCommentsNamespaceList.Where(x => x != _spreadsheetMLNamespace).ToList()
                );
        }

        private void WriteEndComments(MarkupWriter markupWriter)
        {
            markupWriter.WriteEndTag("ThreadedComments", _spreadsheetMLNamespace);
        }


        /// <summary>
        /// A cell with no original comment is skipped even when markers exist for it. If
        /// translations exist, they take the place of the original comments and any markers follow
        /// them. Otherwise the original entities are written back as they were, followed by markers
        /// when present. In both branches markers come after the existing thread.
        /// </summary>
        private void WriteCommentByCellReference(string commentFile, CellReference commentCellReference, MarkupWriter markupWriter)
        {
            bool hasOriginalComments = _threadedCommentsContext.GetOriginalComments(commentFile, commentCellReference).FirstOrDefault() != null;
            if (!hasOriginalComments)
            {
                return;
            }

            // One entity list per original comment of the cell, in stored order.
            List<List<Entity>> originalParentCommentEntities = _threadedCommentsContext.GetOriginalComments(commentFile, commentCellReference);

            if (_threadedCommentWriterContext.HasCommentsExtractedForTranslation(commentFile, commentCellReference))
            {
                WriteCommentExtractedForTranslation(commentFile, markupWriter, commentCellReference);

                if (_threadedCommentWriterContext.HasCommentMarkers(commentFile, commentCellReference))
                {
                    WriteCommentMarkers(commentFile, markupWriter, commentCellReference);
                }
            }
            else
            {
                if (_threadedCommentWriterContext.HasCommentMarkers(commentFile, commentCellReference))
                {
                    WriteOriginalComments(markupWriter, originalParentCommentEntities);
                    WriteCommentMarkers(commentFile, markupWriter, commentCellReference);
                }
                else
                {
                    WriteOriginalComments(markupWriter, originalParentCommentEntities);
                }
            }
        }

        /// <summary>
        /// Emits a text element with xml:space="preserve", so whitespace in the comment is kept.
        /// The text first goes through the conversion service's backward conversion.
        /// </summary>
        private void WriteCommentTextRun(MarkupWriter markupWriter, string text)
        {
            IList<Attribute> attributes = new List<Attribute>
            {
                new Attribute("xml", "space", "preserve")
            };

            markupWriter.WriteStartTag("text", _spreadsheetMLNamespace, attributes.ToArray());
            markupWriter.Write(_xlsxTextConversionService.ConvertBackward(text));
            markupWriter.WriteEndTag("text", _spreadsheetMLNamespace);
        }

        /// <summary>
        /// The parent entities are the cell's first original comment. Each comment of each marker
        /// in each group becomes one threadedComment element. Its author is mapped to a person id
        /// through the persons context.
        /// </summary>
        private void WriteCommentMarkers(string commentFile, MarkupWriter markupWriter, CellReference commentCellReference)
        {
            List<Entity> originalParentCommentEntities = _threadedCommentsContext.GetOriginalComments(commentFile, commentCellReference).FirstOrDefault();
            List<IEnumerable<ICommentMarker>> commentMarkers = _threadedCommentWriterContext.GetCommentMarkers(commentFile, commentCellReference);
            foreach (IEnumerable<ICommentMarker> commentMarker in commentMarkers)
            {
                foreach (ICommentMarker marker in commentMarker)
                {
                    foreach (IComment comment in marker.Comments.Comments)
                    {
                        string personId = _personsWriterContext.FindOrAddPerson(comment.Author);

                        // Each marker comment's own date is used, not the date of the original
                        // thread.
                        WriteStartCommentForCommentMarker(markupWriter, commentCellReference, originalParentCommentEntities, comment.Date, personId);
                        WriteCommentTextRun(markupWriter, comment.Text);                        
                        WriteEndComment(markupWriter);
                    }
                }
            }
        }

        /// <summary>
        /// Generates a new id for every marker comment and wraps it in braces, so a GUID g becomes
        /// "{g}". The date is converted to UTC and formatted with invariant culture to whole
        /// seconds with no zone suffix. parentId is added only when parent entities are given, and
        /// it points at their id.
        /// </summary>
        private void WriteStartCommentForCommentMarker(MarkupWriter markupWriter, CellReference cellReference, List<Entity> originalParentCommentEntities, DateTime date, string personId)
        {
            string threadedCommentId = $"{{{_guidGenerator.GenerateGuid()}}}";
            const string dateFormat = "yyyy-MM-ddTHH:mm:ss";
            string dt = date.ToUniversalTime().ToString(dateFormat, CultureInfo.InvariantCulture);

            IList<Attribute> attributes = new List<Attribute>
            {
                new Attribute("ref", cellReference.FullReference),
                new Attribute("dT", dt),
                new Attribute("personId", personId),
                new Attribute("id", threadedCommentId)
            };

            if (originalParentCommentEntities != null)
            {
                attributes.Add(new Attribute("parentId", GetParentId(originalParentCommentEntities)));
            }

            markupWriter.WriteStartTag("threadedComment", _spreadsheetMLNamespace, attributes.ToArray());
        }

        /// <summary>
        /// Reads the id of the first threadedComment start tag. First throws
        /// InvalidOperationException when the list has no such tag.
        /// </summary>
        private static string GetParentId(IEnumerable<Entity> originalParentCommentEntities)
        {
            Entity startEntity =
                originalParentCommentEntities.First(x => x.LocalNameIs("threadedComment") && x.IsStartTag());
            return startEntity.GetAttributeByName("id").Value;
        }

        /// <summary>
        /// Pairs the i-th translated unit with the i-th original comment of the cell. Units must
        /// therefore follow the order of the original comments and must not outnumber them, or the
        /// index lookup throws. Originals beyond the number of units are not written by this loop.
        /// </summary>
        private void WriteCommentExtractedForTranslation(string commentFile, MarkupWriter markupWriter, CellReference cellReference)
        {
            List<IParagraphUnit> commentsExtractedForTranslation = _threadedCommentWriterContext.GetCommentsExtractedForTranslation(commentFile, cellReference);
            List<List<Entity>> originalParentCommentEntities = _threadedCommentsContext.GetOriginalComments(commentFile, cellReference);
            for (int i = 0; i < commentsExtractedForTranslation.Count; i++)
            {
                WriteStartCommentForTranslatedComment(markupWriter, cellReference, originalParentCommentEntities[i]);
                WriteCommentExtractedForTranslation(markupWriter, commentsExtractedForTranslation[i]);
                WriteEndComment(markupWriter);
            }
        }

        /// <summary>
        /// The visitor builds the text content from the unit's active paragraph, and that content
        /// is written as is, not through the text-run helper used for markers.
        /// </summary>
        private void WriteCommentExtractedForTranslation(MarkupWriter markupWriter, IParagraphUnit paragraphUnit)
        {
            IParagraph paragraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            markupWriter.Write(_threadedCommentMarkupDataVisitor.BuildCommentTextContent(paragraph));
        }

        /// <summary>
        /// Copies the date, person id and id from the original start tag, so the translated comment
        /// keeps the identity that other comments' parentId values and the persons part refer to.
        /// parentId is copied only when the original had one.
        /// </summary>
        private void WriteStartCommentForTranslatedComment(MarkupWriter markupWriter, CellReference cellReference, IEnumerable<Entity> originalCommentEntities)
        {
            Entity startEntity = originalCommentEntities.First(x => x.LocalNameIs("threadedComment") && x.IsStartTag());
            string originalDate = startEntity.GetAttributeByName("dT").Value;
            string originalPersonId = startEntity.GetAttributeByName("personId").Value;
            string originalThreadedCommentId = startEntity.GetAttributeByName("id").Value;

            IList<Attribute> attributes = new List<Attribute>
            {
                new Attribute("ref", cellReference.FullReference),
                new Attribute("dT", originalDate),
                new Attribute("personId", originalPersonId),
                new Attribute("id", originalThreadedCommentId)
            };

            if (startEntity.HasAttributeWithLocalName("parentId"))
            {
                string originalParentId = startEntity.GetAttributeByName("parentId").Value;
                attributes.Add(new Attribute("parentId", originalParentId));
            }

            markupWriter.WriteStartTag("threadedComment", _spreadsheetMLNamespace, attributes.ToArray());
        }

        private void WriteEndComment(MarkupWriter markupWriter)
        {
            markupWriter.WriteEndTag("threadedComment", _spreadsheetMLNamespace);
        }

        /// <summary>
        /// Each list holds the entities of one original comment. A list of exactly two entities is
        /// treated as a start tag and end tag with nothing between, so an empty text element is
        /// written between them. Any other list is written back entity by entity.
        /// </summary>
        private void WriteOriginalComments(MarkupWriter markupWriter, IEnumerable<List<Entity>> entitiesReferences)
        {
            foreach (List<Entity> entities in entitiesReferences)
            {
                bool hasEmptyCommentText = entities.Count == 2;
                if (hasEmptyCommentText)
                {
                    WriteEmptyComment(markupWriter, entities);
                }
                else
                {
                    foreach (Entity entity in entities)
                    {
                        WriteOriginalCommentEntity(markupWriter, entity);
                    }
                }
            }
        }

        private void WriteEmptyComment(MarkupWriter markupWriter, IList<Entity> entities)
        {
            markupWriter.WriteEntity(entities[0], _spreadsheetMLNamespace);
            WriteEmptyText(markupWriter);
            markupWriter.WriteEntity(entities[1], _spreadsheetMLNamespace);
        }

        private void WriteEmptyText(MarkupWriter markupWriter)
        {
            markupWriter.WriteEmptyTag("text", _spreadsheetMLNamespace);
        }

        private void WriteOriginalCommentEntity(MarkupWriter markupWriter, Entity entity)
        {
            markupWriter.WriteEntity(entity, _spreadsheetMLNamespace);
        }

        /// <summary>
        /// Union drops cells that appear in both sources, using CellReference equality. Original
        /// cells come first, then marker-only cells; the result is materialised before the caller
        /// sorts it.
        /// </summary>
        private IEnumerable<CellReference> UnionCommentsCellReferences(string commentFile)
        {
            IEnumerable<CellReference> originalCommentsCellReferences = _threadedCommentsContext.GetOriginalCommentsCellReferences(commentFile);
            IEnumerable<CellReference> commentsMarkersCellReferences = _threadedCommentWriterContext.GetCommentMarkersCellReferences(commentFile);
            IEnumerable<CellReference> concatCellReferences = originalCommentsCellReferences.Union(commentsMarkersCellReferences);

            return concatCellReferences.ToList();
        }

        /// <summary>
        /// Takes the parent of the target file path and creates that directory when it does not
        /// exist. Existing folders are left as they are.
        /// </summary>
        private void EnsureTargetFolderExists(string targetPath)
        {
            IDirectoryInfo directoryInfo = _fileService.GetDirectoryInfo(targetPath).Parent;
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
        }
    }
}
