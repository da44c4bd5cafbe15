// Stand-in for Aspose.Slides' NotesCommentsLayoutingOptions: how speaker notes are laid out.
namespace Aspose.Slides.Export
{
    public class NotesCommentsLayoutingOptions
    {
        public NotesPositions NotesPosition { get; set; }
    }
}
