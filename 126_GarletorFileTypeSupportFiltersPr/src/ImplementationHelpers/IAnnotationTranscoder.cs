/*
 * Converts a segment id to an annotation string and back.
 */
namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
	public interface IAnnotationTranscoder
	{
		string Encode(string segmentId);
		string Decode(string annotation);
	}
}
