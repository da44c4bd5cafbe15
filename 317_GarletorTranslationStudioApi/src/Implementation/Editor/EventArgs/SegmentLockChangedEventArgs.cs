using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
	/// <summary>
	/// A segment of a document was locked or unlocked: the paragraph unit it is in and its id.
	/// </summary>
	public class SegmentLockChangedEventArgs : System.EventArgs
	{
		public SegmentLockChangedEventArgs(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
		{
			ParagraphUnitId = paragraphUnitId;
			SegmentId = segmentId;
		}

		public ParagraphUnitId ParagraphUnitId { get; }

		public SegmentId SegmentId { get; }
	}
}
