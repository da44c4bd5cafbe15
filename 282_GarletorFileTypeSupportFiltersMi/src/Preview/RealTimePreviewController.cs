/*
 * Drives a real-time Word preview. CreateSegmentFile asks the Word control for a scratch document
 * of one segment and wraps it in a temp file. UpdatePreviewFromSegmentFile then passes that file's
 * path to the control. Selection changes are ignored from file creation until an update completes.
 * When the control has flagged that a full refresh is needed, both steps stop early.
 */
using System.IO;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    class RealTimePreviewController : NavigablePreviewController
    {
        public RealTimePreviewController(GenericWordPreviewControl control):base(control)
        {
            // The Word control sets the refresh flag through this callback.
            WordControl.RefreshPreview = shouldBeRefreshed => RefreshPreview = shouldBeRefreshed;
        }

        public override TempFileManager CreateSegmentFile(SegmentReference segment)
        {
            IgnoreSelectionChanges = true;
            var tempPath = WordControl.CreateScratchDocument(segment);
            // In this case null is returned and IgnoreSelectionChanges stays true.
            if (RefreshPreview || tempPath == null)
            {
                return null;
            }
            var translatedSegmentFile = new TempFileManager(tempPath);
            
            // The scratch file is moved only when the manager's path differs from it, ignoring
            // case; any file already at that path is deleted first.
            if (!string.Equals(Path.GetFullPath(tempPath), Path.GetFullPath(translatedSegmentFile.FilePath), System.StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(translatedSegmentFile.FilePath);
                File.Move(tempPath, translatedSegmentFile.FilePath);
            }
            return translatedSegmentFile;
        }

        public override void UpdatePreviewFromSegmentFile(SegmentReference segment, TempFileManager translatedSegmentFile)
        {
            if (RefreshPreview)
            {
                return;
            }
            WordControl.UpdateSegment(segment, translatedSegmentFile.FilePath);
            translatedSegmentFile.CancelDelete = true;
            IgnoreSelectionChanges = false;
        }
    }
}
