/*
 * Internal contract whose single Write method takes a SequencedFilesWriterServiceConfiguration
 * from the Services namespace.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
	internal interface IWriter
	{
		void Write(SequencedFilesWriterServiceConfiguration configuration);
	}
}
