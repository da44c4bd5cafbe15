// Stand-in for Aspose.Slides' NotesPositions: where speaker notes go in saved HTML (None leaves them out).
namespace Aspose.Slides.Export
{
    public enum NotesPositions
    {
        None,
        BottomFull,
        BottomTruncated
    }
}
