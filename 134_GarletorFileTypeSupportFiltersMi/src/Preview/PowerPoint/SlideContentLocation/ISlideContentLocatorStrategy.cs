/*
 * Names the kinds of slide content a paragraph unit can come from. It also defines a strategy that
 * maps a segment to a selection in a running PowerPoint application, and maps the current
 * selection back to a segment.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
    using Garletor.FileTypeSupport.Framework.IntegrationApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal enum ParagraphUnitType
    {
        Slide,
        SlideMaster,
        SlideLayout,
        NotesMaster,
        HandoutMaster,
        Note
    }

    internal interface ISlideContentLocatorStrategy
    {
        void SelectForSegment(SegmentReference segmentReference, dynamic pptApplication);
        SegmentReference FindFirstSegmentForCurrentSelection(FileId fileId, dynamic pptApplication, dynamic slideRange);
    }
}
