/*
 * Locates a segment's text inside a Word range by searching for its start and end markers, and
 * deletes a carriage return that ends a range; both work on late-bound Word objects.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Word;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private bool FindSelectedSegmentInRange(SegmentReference segment, dynamic range)
        {
            // A successful Find shrinks the range to the match, so the original end is kept to
            // widen the search again afterwards.
            int rangeEnd = range.End;

            dynamic find = ConfigureFind(range);
            range.TextRetrievalMode.IncludeHiddenText = true;

            string startMarker = SegmentMarker.GetStartMarker(segment.ParagraphUnitId, segment.SegmentId);
            if (!find.Execute(startMarker))
            {
                return false;
            }

            // The range now covers the start marker, so its end is where the segment text begins.
            int findStart = range.End;
            range.End = rangeEnd;

            string endMarker = SegmentMarker.GetEndMarker(segment.ParagraphUnitId, segment.SegmentId);
            if (!find.Execute(endMarker))
            {
                return false;
            }

            // The range now covers the end marker; narrow it to the text between the two markers.
            range.End = range.Start;
            range.Start = findStart;

            return true;
        }

        private static void RemoveUnnecessaryCarriageReturn(dynamic range)
        {
            const int wdCharacter = 1;

            // Collapse to the end, then extend back one character to test only the last character.
            range.Start = range.End;

            range.MoveStart(wdCharacter, -1);
            if (range.Text == "\r")
            {
                range.Delete();
            }
        }
    }
}
