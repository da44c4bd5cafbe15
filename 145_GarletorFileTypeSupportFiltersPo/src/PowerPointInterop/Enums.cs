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
    /// Numbered explicitly from zero; an integer maps to a member only by these values.
    /// </summary>
    public enum MsoTriState
    {
        msoCTrue = 0
        , msoFalse = 1
        , msoTriStateMixed = 2
        , msoTriStateToggle = 3
        , msoTrue = 4
    }
}
