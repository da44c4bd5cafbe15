/*
 * Narrows a Word range to the text between a segment's start and end markers, and deletes a stray
 * carriage return just before a range's end.
 */
using System.Windows.Forms;
using IO = System.IO;
using MSOResources = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
		private bool FindSelectedSegmentInRange(SegmentReference segment, dynamic range)
		{
			// Saves the original end, because a successful Find shrinks the range to the match and
			// the second search must still reach the end.
			var end = (int)range.End;

			var find = ConfigureFind(range);
			range.TextRetrievalMode.IncludeHiddenText = true;

			var startMarker = SegmentMarker.GetStartMarker(segment.ParagraphUnitId, segment.SegmentId);
			if(!find.Execute(startMarker))
				return false;

			// After the first match, the range covers the start marker, so its end is where the
			// segment text begins.
			var endEnd = (int)range.End;

			range.End = end;

			var endMarker = SegmentMarker.GetEndMarker(segment.ParagraphUnitId, segment.SegmentId);
			if(!find.Execute(endMarker))
				return false;

			// Leaves the range spanning from the start marker's end to the end marker's start.
			range.End = range.Start;
			range.Start = endEnd;

			return true;
		}

		/// <summary>
		/// Word sometimes introduces \r characters that we don't want to see or treat as Text Markers
		/// </summary>
		private void RemoveUnnecessaryCarriageReturn(dynamic range)
		{
			range.Start = range.End;
			// Unit 1 is a character, so the collapsed range now holds the single character before
			// the old end.
			range.MoveStart(1, -1);

			if (range.Text == "\r")
				range.Delete();
		}
	}
}
