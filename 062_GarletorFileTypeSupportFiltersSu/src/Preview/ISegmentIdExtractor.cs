using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
	/// <summary>
	/// Helper interface for extracting segment ids from a segment depending on it's origin system.
	/// </summary>
	interface ISegmentIdExtractor
	{
		/// <summary>
		/// The paragraph unit id is passed because how the id is built depends on the segment's
		/// origin system.
		/// </summary>
		string ExtractSegmentId(string paragraphUnitId, ISegment segment);
	}
}
