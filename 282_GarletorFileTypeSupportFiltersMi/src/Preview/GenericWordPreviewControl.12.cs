/*
 * Replaces one segment's text in the protected preview document with the formatted content of a
 * separate Word file. The file is opened in a second Word application, its Open XML is inserted
 * over the segment's range, formatting and markers are restored, and protection is reapplied
 * before cleanup.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Windows.Forms;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        /// <summary>
        /// Updates the preview of the segment
        /// </summary>
        public void UpdateSegment(SegmentReference segment, string filePath)
        {
            dynamic range = GetRangeForSegmentFromEntireDocument(segment);

            // With no matching range nothing changes, and the file at filePath is neither opened
            // nor deleted.
            if (range == null)
            {
                return;
            }

            // The paragraph format is copied before InsertXML overwrites it, so
            // MaintainParagraphFormatForRange can reapply it afterwards.
            dynamic tempParagraph = range.ParagraphFormat.Duplicate;

            dynamic application = CreateApplication();
            dynamic document = application.Documents.OpenNoRepairDialog(filePath, OpenAndRepair: true);
            dynamic documentRange = document.Content;

            documentRange.TextRetrievalMode.IncludeHiddenText = true;

            // Insertion needs the preview document unprotected; protection is restored once the
            // range is tidied.
            _document.Unprotect();
            
            // add the text range
            RefreshPreview(CurrentRangeHaveFootnotesRanges(documentRange) && !CurrentRangeHaveFootnotesRanges(range));
            range.InsertXML(documentRange.WordOpenXML);
            dynamic insertedText = documentRange.Text.TrimStart();

            // A collapsed range is extended by the trimmed text's length so the following steps
            // act on the new text.
            if (range.Start == range.End)
            {
                range.MoveEnd(1, insertedText.Length);
            }

            RemoveUnnecessaryCarriageReturn(range);
            MaintainParagraphFormatForRange(tempParagraph, range);
            SetStartAndEndMarkersAsHidden(range, segment);

            _document.Protect(3);

            ScrollToSegment(segment);
            // Nothing is saved; the temporary file is deleted and the extra Word instance quit.
            document.Close(SaveChanges: 0);
            File.Delete(filePath);
            application.Quit(SaveChanges: 0);
        }
    }
}
