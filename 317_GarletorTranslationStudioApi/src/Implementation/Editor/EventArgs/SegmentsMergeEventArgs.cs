using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
	/// <summary>
	/// Segments of a document were merged into one: the paragraph unit they are in and the ids they had.
	/// </summary>
	public class SegmentsMergeEventArgs : System.EventArgs
	{
		public SegmentsMergeEventArgs(ParagraphUnitId paragraphUnitId, IEnumerable<SegmentId> oldSegmentIds)
		{
			ParagraphUnitId = paragraphUnitId;
			OldSegmentIds = new List<SegmentId>(oldSegmentIds);
		}

		public ParagraphUnitId ParagraphUnitId { get; }

		public IList<SegmentId> OldSegmentIds { get; }
	}
}
