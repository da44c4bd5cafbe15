/*
 * Loads what the workbook's part writers need from the extracted original and then lets them write
 * the target folder. Process stores the writer information in the shared writer context, which the
 * part writers read their target folder from. It fills the parser contexts with the original
 * shared strings, comments, persons path and theme, runs every part writer, and finally hands the
 * extracted and target folders to the content copier. WriteToStream only packs the target folder,
 * so Process has to run on the same writer information first.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Archive
{
    /// <summary>
    /// Writes the translated workbook into the target folder: the original shared strings,
    /// comments and theme are read again (the parts written from them need them), each part
    /// writer writes its parts, and the parts none of them wrote are copied as they are. The
    /// target folder is then packed into the output.
    /// </summary>
    internal class ArchiveWriter
    {
        /// <summary>
        /// Shared with the part writers: CommentsWriter, for one, takes the target folder from its
        /// WriterInformation.
        /// </summary>
        private readonly ExcelWriterContext _excelWriterContext;
        /// <summary>
        /// The shared strings path and the current sheet are set on it before the parsers run,
        /// because the parsers read them from here.
        /// </summary>
        private readonly ExcelParserContext _excelParserContext;
        private readonly ArchiveContentCopier _archiveContentCopier;
        private readonly SharedStringsParser _sharedStringsParser;
        private readonly OriginalSharedStringsDispatcherConfiguration _originalSharedStringsDispatcherConfiguration;
        private readonly CommentsParser _commentsParser;
        private readonly ThreadedCommentsParser _threadedCommentsParser;
        private readonly IFileService _fileService;
        private readonly SharedStringsWriterContext _sharedStringsWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        private readonly PersonsWriterContext _personsWriterContext;
        private readonly ThemeWriterContext _themeWriterContext;
        private readonly ThemeParser _themeParser;
        private readonly ThemeContext _themeContext;
        /// <summary>
        /// Run in the order the enumeration yields them; each reads the contexts that Process fills
        /// before the loop.
        /// </summary>
        private readonly IEnumerable<IArchivePartWriter> _archivePartWriters;

        public ArchiveWriter(ExcelWriterContext excelWriterContext, ExcelParserContext excelParserContext, ArchiveContentCopier archiveContentCopier,
            SharedStringsParser sharedStringsParser, OriginalSharedStringsDispatcherConfiguration originalSharedStringsDispatcherConfiguration,
            CommentsParser commentsParser, ThreadedCommentsParser threadedCommentsParser, IFileService fileService,
            SharedStringsWriterContext sharedStringsWriterContext, CommentWriterContext commentWriterContext,
            ThreadedCommentWriterContext threadedCommentWriterContext, PersonsWriterContext personsWriterContext, ThemeWriterContext themeWriterContext,
            ThemeParser themeParser, ThemeContext themeContext, IEnumerable<IArchivePartWriter> archivePartWriters)
        {
            _excelWriterContext = excelWriterContext;
            _excelParserContext = excelParserContext;
            _archiveContentCopier = archiveContentCopier;
            _sharedStringsParser = sharedStringsParser;
            _originalSharedStringsDispatcherConfiguration = originalSharedStringsDispatcherConfiguration;
            _commentsParser = commentsParser;
            _threadedCommentsParser = threadedCommentsParser;
            _fileService = fileService;
            _sharedStringsWriterContext = sharedStringsWriterContext;
            _commentWriterContext = commentWriterContext;
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _personsWriterContext = personsWriterContext;
            _themeWriterContext = themeWriterContext;
            _themeParser = themeParser;
            _themeContext = themeContext;
            _archivePartWriters = archivePartWriters;
        }

        public void Process(WriterInformation writerInformation)
        {
            // Set before any part writer runs, since they find the target folder here and not in a
            // parameter.
            _excelWriterContext.WriterInformation = writerInformation;

            // The three reads come before the part writers because those writers build their
            // output from the original content gathered here.
            ReadOriginalSharedStrings(writerInformation);
            ReadOriginalComments(writerInformation);
            ReadOriginalTheme(writerInformation);

            // There is no check for which writers apply: each one decides for itself whether it
            // has anything to write.
            foreach (var archivePartWriter in _archivePartWriters)
            {
                archivePartWriter.Execute();
            }

            // Runs last, after every part writer has written to the target folder.
            _archiveContentCopier.Execute(writerInformation.ExtractedArchivePath, writerInformation.TargetArchiveFolderPath);
        }

        public void WriteToStream(WriterInformation writerInformation, Stream outputStream)
        {
            // Packs whatever the target folder holds at this point; without a prior Process the
            // folder has none of the written parts.
            _fileService.Compress(writerInformation.TargetArchiveFolderPath, outputStream);
        }

        /// <summary>
        /// The cells left untranslated keep their original strings, which the new shared string
        /// table takes from these.
        /// </summary>
        private void ReadOriginalSharedStrings(WriterInformation writerInformation)
        {
            // A workbook without a shared strings part has no original strings to read, so the
            // parser is not run.
            if (string.IsNullOrEmpty(_sharedStringsWriterContext.SharedStringsPath))
            {
                return;
            }

            // The stored path is relative to the package, e.g. "xl/sharedStrings.xml", and is made
            // absolute under the extraction folder.
            _excelParserContext.SharedStringsPath = Path.Combine(writerInformation.ExtractedArchivePath, _sharedStringsWriterContext.SharedStringsPath);
            _sharedStringsParser.Process(_originalSharedStringsDispatcherConfiguration);
        }

        /// <summary>
        /// The comments written back start from the original ones. They are read outside any
        /// sheet, so the parser's context gets a sheet of its own to gather them in.
        /// </summary>
        private void ReadOriginalComments(WriterInformation writerInformation)
        {
            // A fresh SheetReference, so the comments read here are not gathered under whatever
            // sheet the context last held.
            _excelParserContext.SetCurrentSheet(new SheetReference());
            // Each original comments part is parsed, in the order the writer context lists them.
            foreach (var commentRelativePath in _commentWriterContext.CommentRelativePaths)
            {
                _commentsParser.Parse(Path.Combine(writerInformation.ExtractedArchivePath, commentRelativePath));
            }

            foreach (var threadedCommentRelativePath in _threadedCommentWriterContext.ThreadedCommentRelativePaths)
            {
                _threadedCommentsParser.Parse(Path.Combine(writerInformation.ExtractedArchivePath, threadedCommentRelativePath));
            }

            // The persons part is not parsed here; only its absolute path under the extraction
            // folder is recorded for the persons writer.
            if (!string.IsNullOrEmpty(_personsWriterContext.PersonsRelativeFilePath))
            {
                _personsWriterContext.PersonsFilePath = Path.Combine(writerInformation.ExtractedArchivePath, _personsWriterContext.PersonsRelativeFilePath);
            }
        }

        /// <summary>
        /// The theme's fonts and colors, for the font mapping of the styles and drawing text.
        /// </summary>
        private void ReadOriginalTheme(WriterInformation writerInformation)
        {
            // With no theme part there is nothing to read, and the theme context is left as it is.
            if (_themeWriterContext.RelativeThemePaths.Count == 0)
            {
                return;
            }

            // Only the first theme part listed is read; any others are not parsed.
            _themeContext.OriginalThemeFilePath = Path.Combine(writerInformation.ExtractedArchivePath, _themeWriterContext.RelativeThemePaths[0]);
            _themeParser.Process();
        }
    }
}
