/*
 * Receives progress as a percentage held in a byte value.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser
{
	internal interface IProgressReporter
	{
		void MarkProgress(byte percent);
	}
}
