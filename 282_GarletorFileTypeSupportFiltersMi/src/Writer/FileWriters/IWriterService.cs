/*
 * Public contract pairing a CanExecute check with Execute, both taking the same
 * SequencedFilesWriterServiceConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
	public interface IWriterService
	{
		bool CanExecute(SequencedFilesWriterServiceConfiguration configuration);
		void Execute(SequencedFilesWriterServiceConfiguration configuration);
	 }
	}
