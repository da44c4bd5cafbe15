/*
 * Picks a PowerPoint slide-content locator strategy and hands the work to it, in two directions:
 * selecting the PowerPoint location of a given segment, and finding the first segment for what is
 * currently selected in PowerPoint. For a segment, the strategy follows the paragraph unit type
 * reported by the shared SlideContentLocationProcessor. For a selection, it follows the view type
 * of the active pane. Every call builds a fresh strategy around that same processor, and any
 * unmatched case falls back to NullLocatorStrategy.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.SlideContentLocation
{
    internal class SlideContentNavigator {
        /// <summary>
        /// Shared with every strategy this class creates, and also queried here for the paragraph
        /// unit type of a segment.
        /// </summary>
        private readonly SlideContentLocationProcessor
            _slideContentLocationProcessor;

        public SlideContentNavigator(
            SlideContentLocationProcessor slideContentLocationProcessor) {
            _slideContentLocationProcessor = slideContentLocationProcessor;
        }

        public void SelectSlideContentLocationForSegment(
            SegmentReference segmentReference, object pptApplication) {
            // Only the segment's paragraph unit decides the strategy; the full reference is still
            // passed on so the strategy can locate the exact segment.
            ParagraphUnitId paragraphUnitId = segmentReference.ParagraphUnitId;
            ISlideContentLocatorStrategy locatorStrategy =
                SelectLocatorStrategyForParagraphUnit(paragraphUnitId);

            locatorStrategy.SelectForSegment(segmentReference, pptApplication);
        }

        public SegmentReference FindFirstSegmentForCurrentSelection(
            FileId fileId,
            dynamic pptApplication, dynamic slideRange) {
            // The strategy depends on which PowerPoint view is active, not on the file or the
            // slide range passed in.
            var locatorStrategy = SelectLocatorStrategyForCurrentView(pptApplication);
            return locatorStrategy.FindFirstSegmentForCurrentSelection(fileId,
                                                                       pptApplication, slideRange);
        }

        /// <summary>
        /// A null type, or any type other than Slide, SlideLayout or NotesMaster, yields
        /// NullLocatorStrategy.
        /// </summary>
        ISlideContentLocatorStrategy SelectLocatorStrategyForParagraphUnit(
            ParagraphUnitId slideContentParagraphUnitId) {
            ParagraphUnitType? paragraphUnitType =
                _slideContentLocationProcessor.GetParagraphUnitType(
                    slideContentParagraphUnitId);
            if (paragraphUnitType != null)
            {
                switch (paragraphUnitType)
                {
                    case ParagraphUnitType.Slide:
                        return
                            new SlideLocatorStrategy(_slideContentLocationProcessor);
                    case ParagraphUnitType.SlideLayout:
                        return
                            new SlideLayoutLocatorStrategy(
                                _slideContentLocationProcessor);
                    case ParagraphUnitType.NotesMaster:
                        return
                            new NotesMasterLocatorStrategy(_slideContentLocationProcessor);
                }
            }
            return new NullLocatorStrategy();
        }

        ISlideContentLocatorStrategy SelectLocatorStrategyForCurrentView(
            dynamic application) {
            // ActiveWindow and ActivePane are read through late binding and released as soon as
            // ViewType has been read, so no reference to them outlives this call; the application
            // object itself is not released here.
            dynamic activeWindow = application.ActiveWindow;
            dynamic activePane = activeWindow.ActivePane;
            dynamic viewType = activePane.ViewType;
            ReleaseComObject(activePane);
            ReleaseComObject(activeWindow);
            // ViewType is compared as an integer; for example, Normal view (9) or Slide Sorter (7)
            // both map to the slide strategy.
            if (viewType == (int)PpViewType.ppViewSlide || viewType == (int)PpViewType.ppViewNormal ||
                viewType == (int)PpViewType.ppViewThumbnails || viewType == (int)PpViewType.ppViewOutline ||
                viewType == (int)PpViewType.ppViewSlideSorter)
            {
                return new SlideLocatorStrategy(_slideContentLocationProcessor);
            }
            // Slide Master (2) and Master Thumbnails (12) both map to the layout strategy.
            if (viewType == (int)PpViewType.ppViewMasterThumbnails || viewType == (int)PpViewType.ppViewSlideMaster)
            {
                return new SlideLayoutLocatorStrategy(_slideContentLocationProcessor);
            }
            if (viewType == (int)PpViewType.ppViewNotesMaster)
            {
                return new NotesMasterLocatorStrategy(_slideContentLocationProcessor);
            }
            if (viewType == (int)PpViewType.ppViewHandoutMaster)
            {
                return new HandoutMasterLocatorStrategy(_slideContentLocationProcessor);
            }
            if (viewType == (int)PpViewType.ppViewNotesPage) {
                return new NoteLocatorStrategy(_slideContentLocationProcessor);
            }
            // Title Master (8), Print Preview (10) and any unlisted value land here.
            return new NullLocatorStrategy();
        }

        private static void ReleaseComObject(object obj)
        {
            Helpers.ComInteropHelper.ReleaseComObject(obj);
        }

        /// <summary>
        /// Values match PowerPoint's PpViewType constants and are cast to int before comparison,
        /// because ViewType arrives as a dynamic value.
        /// </summary>
        private enum PpViewType {
            ppViewSlide = 1,
            ppViewSlideMaster = 2,
            ppViewNotesPage = 3,
            ppViewHandoutMaster = 4,
            ppViewNotesMaster = 5,
            ppViewOutline = 6,
            ppViewSlideSorter = 7,
            ppViewTitleMaster = 8,
            ppViewNormal = 9,
            ppViewPrintPreview = 10,
            ppViewThumbnails = 11,
            ppViewMasterThumbnails = 12,
        }
    }
}
