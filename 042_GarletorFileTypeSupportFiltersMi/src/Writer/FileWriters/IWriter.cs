/*
 * Declares an internal writer whose single Write call takes a
 * SequencedFilesWriterServiceConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    interface IWriter
	{
        void Write(SequencedFilesWriterServiceConfiguration configuration);
    }
}
