/*
 * Declares a writer service that reports through CanExecute whether it applies to a configuration
 * and does its work in Execute, which takes the same configuration type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
	public interface IWriterService
	{
        bool CanExecute(SequencedFilesWriterServiceConfiguration configuration);

        void Execute(SequencedFilesWriterServiceConfiguration configuration);
    }
}
