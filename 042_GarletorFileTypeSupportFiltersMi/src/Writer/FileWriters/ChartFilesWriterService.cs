/*
 * Adapts a SequencedFilesWriterService to the IWriterService shape: Execute hands the
 * configuration, unchanged, to that service's WriteFiles through a private wrapper. CanExecute
 * imposes no condition of its own.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class ChartFilesWriterService : IWriterService
    {
        private readonly SequencedFilesWriterService _sequencedFilesWriterService;

        public ChartFilesWriterService(SequencedFilesWriterService sequencedFilesWriterService)
        {
            _sequencedFilesWriterService = sequencedFilesWriterService;
        }

        private void WriteFiles(SequencedFilesWriterServiceConfiguration configuration)
        {
            _sequencedFilesWriterService.WriteFiles(configuration);
        }

        /// <summary>
        /// Returns true without reading the configuration, so this check never rules the service
        /// out.
        /// </summary>
        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return true;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteFiles(configuration);
        }
    }
}
