/*
 * Window view kinds. The members have no explicit values, so they count up from 0, starting at
 * ppViewHandoutMaster.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
	public enum PpViewType
	{
		ppViewHandoutMaster,
		ppViewMasterThumbnails,
		ppViewNormal,
		ppViewNotesMaster,
		ppViewNotesPage,
		ppViewOutline,
		ppViewPrintPreview,
		ppViewSlide,
		ppViewSlideMaster,
		ppViewSlideSorter,
		ppViewThumbnails,
		ppViewTitleMaster
	}
}
