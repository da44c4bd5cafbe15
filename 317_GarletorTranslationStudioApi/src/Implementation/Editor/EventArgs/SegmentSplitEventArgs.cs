using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
	/// <summary>
	/// A segment of a document was split: the paragraph unit it is in and the id it had.
	/// </summary>
	public class SegmentSplitEventArgs : System.EventArgs
	{
		public SegmentSplitEventArgs(ParagraphUnitId paragraphUnitId, SegmentId oldSegmentId)
		{
			ParagraphUnitId = paragraphUnitId;
			OldSegmentId = oldSegmentId;
		}

		public ParagraphUnitId ParagraphUnitId { get; }

		public SegmentId OldSegmentId { get; }
	}
}
