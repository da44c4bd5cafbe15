namespace Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerPointInterop
{
    /// <summary>
    /// Every member has an explicit number, so an integer cast to this type depends on these exact
    /// values; reordering the list is harmless but renumbering is not.
    /// </summary>
    public enum PpViewType
    {
        ppViewHandoutMaster = 0
        , ppViewMasterThumbnails = 1
        , ppViewNormal = 2
        , ppViewNotesMaster = 3
        , ppViewNotesPage = 4
        , ppViewOutline = 5
        , ppViewPrintPreview = 6
        , ppViewSlide = 7
        , ppViewSlideMaster = 8
        , ppViewSlideSorter = 9
        , ppViewThumbnails = 10
        , ppViewTitleMaster = 11
    }

    /// <summary>
    /// Numbered as the presentation program's own tri-state (true -1, false 0, CTrue 1), so an
    /// integer it gives or takes maps to the same member.
    /// </summary>
    public enum MsoTriState
    {
        msoCTrue = 1
        , msoFalse = 0
        , msoTriStateMixed = -2
        , msoTriStateToggle = -3
        , msoTrue = -1
    }
}
