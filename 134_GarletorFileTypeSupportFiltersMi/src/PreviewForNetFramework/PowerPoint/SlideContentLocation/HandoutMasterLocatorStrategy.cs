/*
 * Slide-content locator strategy for the handout master; selecting a segment there leaves
 * PowerPoint untouched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint.SlideContentLocation
{
	internal class HandoutMasterLocatorStrategy : ISlideContentLocatorStrategy
	{
		private readonly SlideContentLocationProcessor _slideContentLocationProcessor;

		public HandoutMasterLocatorStrategy(SlideContentLocationProcessor slideContentLocationProcessor)
		{
			_slideContentLocationProcessor = slideContentLocationProcessor;
		}

		public void SelectForSegment(SegmentReference segmentReference, dynamic pptApplication)
		{
		}

		public SegmentReference FindFirstSegmentForCurrentSelection(FileId fileId, dynamic pptApplication, dynamic slideRange)
		{
			// The application and slide range are not consulted. The result is the first segment
			// the location processor records for the handout master, tagged with the given file
			// id, or null when it has none.
			ParagraphUnitId paragraphUnitId;
			SegmentId segmentId;
			if (!_slideContentLocationProcessor.TryGetFirstSegmentIdForHandoutMaster(out paragraphUnitId, out segmentId)) return null;

			return new SegmentReference(fileId, paragraphUnitId, segmentId);
		}
	}
}
