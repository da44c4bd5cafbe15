/*
 * Strategy linking segments and PowerPoint selections: one method selects content for a segment,
 * the other maps a slide range back to its first segment under a FileId.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint.SlideContentLocation
{
    internal interface ISlideContentLocatorStrategy
    {
        void SelectForSegment(SegmentReference segmentReference, object pptApplication);
        SegmentReference FindFirstSegmentForCurrentSelection(FileId fileId, object pptApplication,
            object slideRange);
    }
}
