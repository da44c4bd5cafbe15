/*
 * Maps between translation segments and PowerPoint slide layouts through late-bound COM calls. One
 * path looks up a layout reference by paragraph unit and selects the matching custom layout in the
 * active presentation. The other reads the layout of a selected slide and asks the shared
 * processor for its first segment. The processor's indices are zero-based and PowerPoint
 * collections are one-based, so each path shifts by one.
 */
using System;
using System.Runtime.InteropServices;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Helpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint.SlideContentLocation
{
    internal class SlideLayoutLocatorStrategy : ISlideContentLocatorStrategy
    {
        private readonly SlideContentLocationProcessor _slideContentLocationProcessor;

        public SlideLayoutLocatorStrategy(SlideContentLocationProcessor slideContentLocationProcessor)
        {
            _slideContentLocationProcessor = slideContentLocationProcessor;
        }

        public void SelectForSegment(SegmentReference segmentReference, dynamic pptApplication)
        {
            // Paragraph units not recorded as slide layout content yield null, and the method then
            // does nothing.
            SlideLayoutParagraphUnitReference slideLayoutParagraphUnitReference = _slideContentLocationProcessor.GetSlideLayoutParagraphUnitReference(segmentReference.ParagraphUnitId);

            if(slideLayoutParagraphUnitReference == null)
            {
                return;
            }

            try
            {
                dynamic activePresentation = pptApplication.ActivePresentation;
                dynamic designs = activePresentation.Designs;
                // Example: a SlideMasterIndex of 0 selects Designs[1], the first design.
                dynamic design = designs[slideLayoutParagraphUnitReference.SlideMasterIndex + 1];
                dynamic slideMaster = design.SlideMaster;

                dynamic customLayouts = slideMaster.CustomLayouts;
                dynamic slideLayout = customLayouts[slideLayoutParagraphUnitReference.SlideLayoutIndexInMaster + 1];

                slideLayout.Select();

                // A COMException from any earlier step ends the method quietly without selecting
                // anything.
                ReleaseComObject(slideLayout);
                ReleaseComObject(customLayouts);
                ReleaseComObject(slideMaster);
                ReleaseComObject(design);
                ReleaseComObject(designs);
                ReleaseComObject(activePresentation);
            }
            catch(COMException)
            {
            }
        }

        public SegmentReference FindFirstSegmentForCurrentSelection(FileId fileId, object pptApplication, dynamic slideRange)
        {
            // Only the first slide of the range is inspected.
            dynamic slide = slideRange[1];
            dynamic customLayout = slide.CustomLayout;
            dynamic design = customLayout.Design;
            // Converts back to zero-based: design Index 1 and layout Index 3 become master 0 and
            // layout 2.
            int slideMasterIndex = design.Index - 1;
            int slideLayoutIndex = customLayout.Index - 1;

            ReleaseComObject(design);
            ReleaseComObject(customLayout);
            ReleaseComObject(slide);

            // Returns null when the processor has no segment for that master and layout pair.
            if(!_slideContentLocationProcessor.TryGetFirstSegmentIdForSlideLayout(slideMasterIndex, slideLayoutIndex, out ParagraphUnitId paragraphUnitId, out SegmentId segmentId))
            {
                return null;
            }

            return new SegmentReference(fileId, paragraphUnitId, segmentId);
        }

        private static void ReleaseComObject(object obj)
        {
            ComInteropHelper.ReleaseComObject(obj);
        }
    }
}
