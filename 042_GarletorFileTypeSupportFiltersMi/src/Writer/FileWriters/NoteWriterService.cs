/*
 * Writes one footnote or endnote part by passing the configured part path, the archive and target
 * folders, and a note context to the shared footnote/endnote writer. The same writer both checks
 * for and writes the file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    /// <summary>
    /// The context type is generic, so the same class can be bound to any
    /// IFootnoteAndEndnoteWriterContext.
    /// </summary>
    internal class NoteWriterService<TContext> : IWriterService where TContext : IFootnoteAndEndnoteWriterContext
    {
        private readonly FootnotesAndEndnotesWriterService _noteWriterService;
        private readonly TContext _context;

        public NoteWriterService(FootnotesAndEndnotesWriterService noteWriterService, TContext context)
        {
            _noteWriterService = noteWriterService;
            _context = context;
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Runs only when the part named by configuration.Path exists in the extracted archive,
            // so documents without that note part are skipped.
            return _noteWriterService.FileExistsAt(configuration.ExtractedArchivePath, configuration.Path);
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            _noteWriterService.WriteFootnoteOrEndnoteFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath, _context, configuration.Path);
        }
    }
}
