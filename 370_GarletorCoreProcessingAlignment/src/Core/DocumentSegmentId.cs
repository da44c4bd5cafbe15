using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Alignment.Core
{
	/// <summary>
	/// Names a segment of an aligned document: the paragraph unit that holds it and its id there. Two ids are equal
	/// when both parts are.
	/// </summary>
	public sealed class DocumentSegmentId : IEquatable<DocumentSegmentId>
	{
		public DocumentSegmentId(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
		{
			ParagraphUnitId = paragraphUnitId;
			SegmentId = segmentId;
		}

		public ParagraphUnitId ParagraphUnitId { get; }

		public SegmentId SegmentId { get; }

		public bool Equals(DocumentSegmentId other)
		{
			return other != null && Equals(ParagraphUnitId, other.ParagraphUnitId) && Equals(SegmentId, other.SegmentId);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DocumentSegmentId);
		}

		public override int GetHashCode()
		{
			return ParagraphUnitId.GetHashCode() * 397 ^ SegmentId.GetHashCode();
		}

		public override string ToString()
		{
			return ParagraphUnitId.Id + "/" + SegmentId.Id;
		}
	}
}
