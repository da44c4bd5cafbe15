/*
 * Hides a segment's start and end marker text in a Word document story, finding each through
 * late-bound range and find objects.
 */
using System.Drawing;
using System.Windows.Forms;
using DSOFramer;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
		/// <summary>
		/// Returns true when either marker was found and hidden. Expects find to belong to range,
		/// so a match narrows range to just the marker text.
		/// </summary>
		private static bool SetStartAndEndMarkersAsHidden(dynamic range, dynamic find, ParagraphUnitId paragraphUnitId, SegmentId segmentId)
		{
			bool returnValue = false;

			range.SetRange(0, range.StoryLength);

			string segmentStart = SegmentMarker.GetStartMarker(paragraphUnitId, segmentId);

			if (find.Execute(segmentStart))
			{
				range.Font.Hidden = true;

				returnValue = true;
			}

			// The end marker is sought only after the start marker; if that was not found, range
			// collapses to the story end.
			range.Start = range.End;
			range.End = range.StoryLength;

			string segmentEnd = SegmentMarker.GetEndMarker(paragraphUnitId, segmentId);

			if (find.Execute(segmentEnd))
			{
				range.Font.Hidden = true;

				returnValue = true;
			}

			return returnValue;
		}

	}
}
