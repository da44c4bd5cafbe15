/*
 * Writes the comments parts from the collected cells and their sources. Execute takes each
 * comments part, original or used by comment markers. It gathers its cells from the original
 * comments, the extracted comments and the markers, and sorts them with the row-first comparer. It
 * skips the part if none of those cells was extracted or has markers. WriteCommentFile builds the
 * whole part as a string into the target folder. Each comment's text is the translated paragraph
 * as shared string runs, or the original's runs, followed by a run for each added comment.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    /// <summary>
    /// Writes each comments part that changed: its authors (one entry for each author of its
    /// comments), and a comment for each cell with the translated text where the comment was
    /// extracted, else the original text, followed by the comments added during translation.
    /// A comments part with nothing translated or added is left to be copied as it is.
    /// </summary>
    internal class CommentsWriter : IArchivePartWriter
    {
        /// <summary>
        /// Its WriterInformation, set by ArchiveWriter.Process, gives the target folder.
        /// </summary>
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        /// <summary>
        /// Holds the original comment cells and their entities, by comments part.
        /// </summary>
        private readonly CommentsContext _commentsContext;
        private readonly AuthorsBuilder _authorsBuilder;
        private readonly SharedStringItemBuilder _sharedStringItemBuilder;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly IFileService _fileService;

        public CommentsWriter(ExcelWriterContext excelWriterContext, CommentWriterContext commentWriterContext, CommentsContext commentsContext,
            AuthorsBuilder authorsBuilder, SharedStringItemBuilder sharedStringItemBuilder, ActiveContentParagraphService activeContentParagraphService,
            XlsxTextConversionService xlsxTextConversionService, IFileService fileService)
        {
            _excelWriterContext = excelWriterContext;
            _commentWriterContext = commentWriterContext;
            _commentsContext = commentsContext;
            _authorsBuilder = authorsBuilder;
            _sharedStringItemBuilder = sharedStringItemBuilder;
            _activeContentParagraphService = activeContentParagraphService;
            _xlsxTextConversionService = xlsxTextConversionService;
            _fileService = fileService;
        }

        public void Execute()
        {
            // A list is taken, so the comments parts are fixed before any of them is written.
            foreach (var commentFile in _commentWriterContext.GetCommentFiles().ToList())
            {
                var originalCells = _commentsContext.GetOriginalCommentCells(commentFile).ToList();
                // Sorted with the row-first comparer, so the comments are written in that order.
                var cells = _commentWriterContext.GetCommentCellReferences(commentFile, originalCells)
                    .OrderBy(cell => cell, new RowFirstCellReferenceComparer()).ToList();
                // A part that only markers use always passes, because at least one of its cells
                // has markers.
                if (cells.Count == 0 || cells.All(cell => !_commentWriterContext.HasCommentsExtractedForTranslation(commentFile, cell) &&
                                                          !_commentWriterContext.HasCommentMarkers(commentFile, cell)))
                {
                    continue;
                }

                WriteCommentFile(commentFile, cells);
            }
        }

        private void WriteCommentFile(string commentFile, IList<CellReference> cells)
        {
            // Keyed by cell; a cell without an entry gets author id 0 below.
            var authors = _authorsBuilder.BuildAuthors(commentFile, cells);
            var content = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
            content.Append("<comments xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><authors>");
            // Distinct, then ordered by id, because authorId in SpreadsheetML is the zero-based
            // position in the authors list, e.g. id 2 names the third author element.
            foreach (var author in authors.Values.Distinct().OrderBy(author => author.AuthorId))
            {
                // A null name is written as an empty author element.
                content.Append("<author>").Append(_xlsxTextConversionService.ConvertBackward(author.AuthorName ?? string.Empty)).Append("</author>");
            }

            content.Append("</authors><commentList>");
            foreach (var cell in cells)
            {
                var authorId = authors.TryGetValue(cell, out var author) ? author.AuthorId : 0;
                content.Append("<comment ref=\"").Append(cell.FullReference).Append("\" authorId=\"").Append(authorId).Append("\"><text>")
                    .Append(CommentText(commentFile, cell)).Append(AddedComments(commentFile, cell)).Append("</text></comment>");
            }

            content.Append("</commentList></comments>");

            var targetPath = Path.Combine(_excelWriterContext.WriterInformation.TargetArchiveFolderPath, commentFile);
            // The folder may be missing in the target, e.g. for a comments part the original
            // package does not have.
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            // UTF-8 without a byte order mark, matching the encoding in the XML declaration.
            using (var writer = _fileService.Write(targetPath, new UTF8Encoding(false)))
            {
                writer.Write(content.ToString());
            }
        }

        /// <summary>
        /// The runs of the comment's text: translated, or as the original has them.
        /// </summary>
        private string CommentText(string commentFile, CellReference cell)
        {
            if (_commentWriterContext.HasCommentsExtractedForTranslation(commentFile, cell))
            {
                var paragraphUnit = _commentWriterContext.GetCommentExtractedForTranslation(commentFile, cell);
                // The comments part is written with SpreadsheetML as its default namespace.
                var item = _sharedStringItemBuilder.Build(new SharedStringItemInfo(_activeContentParagraphService.GetActiveParagraph(paragraphUnit)), paragraphUnit.Properties, string.Empty);
                // Keeps what lies between the item's <si> and </si>, e.g. "<si><r>…</r></si>"
                // gives "<r>…</r>"; this takes the item to start and end with exactly those tags.
                return item.Substring("<si>".Length, item.Length - "<si>".Length - "</si>".Length);
            }

            var originalEntities = _commentsContext.GetOriginalComment(commentFile, cell).ToList();
            // The original text is what lies between the first text start tag and the last text
            // end tag.
            var textStart = originalEntities.FindIndex(entity => entity.LocalNameIs("text") && entity.IsStartTag());
            var textEnd = originalEntities.FindLastIndex(entity => entity.LocalNameIs("text") && entity.IsEndTag());
            // No text start tag, or no end tag after it, gives an empty text; the entities between
            // are copied with their prefixes dropped.
            return textStart < 0 || textEnd <= textStart
                ? string.Empty
                : string.Concat(originalEntities.Skip(textStart + 1).Take(textEnd - textStart - 1).Select(WithoutNamespacePrefix));
        }

        /// <summary>
        /// The runs of a comment's text are all SpreadsheetML elements, which the part written
        /// has as its default namespace, whatever prefix the original gave them.
        /// </summary>
        private static string WithoutNamespacePrefix(Entity entity)
        {
            // Only tags with a prefix change, e.g. x:r becomes r; text and unprefixed tags are
            // written as they are.
            if (entity.IsTag() && !string.IsNullOrEmpty(entity.NamespacePrefix))
            {
                // A clone, so the renaming leaves the original comment's entity as it was.
                var unprefixed = entity.Clone();
                unprefixed.ChangeName(entity.LocalName);
                return unprefixed.ToString();
            }

            return entity.ToString();
        }

        /// <summary>
        /// A run for each comment added during translation: its author and text.
        /// </summary>
        private string AddedComments(string commentFile, CellReference cell)
        {
            // Without markers the cell's text stays as it is.
            if (!_commentWriterContext.HasCommentMarkers(commentFile, cell))
            {
                return string.Empty;
            }

            var added = new StringBuilder();
            // Every marker of the cell may hold several comments; all of them are written in turn.
            foreach (var comment in _commentWriterContext.GetCommentMarkers(commentFile, cell).SelectMany(marker => marker.Comments.Comments))
            {
                // Each added comment is "Author:\nText"; it starts with a newline unless it is the
                // first added and the cell had no original comment, e.g. after an original "Note"
                // it appends "\nReviewer:\nHi".
                added.Append("<r><t xml:space=\"preserve\">")
                    .Append(_xlsxTextConversionService.ConvertBackward((added.Length == 0 && !_commentsContext.GetOriginalComment(commentFile, cell).Any() ? string.Empty : "\n") + comment.Author + ":\n" + comment.Text))
                    .Append("</t></r>");
            }

            return added.ToString();
        }
    }
}
