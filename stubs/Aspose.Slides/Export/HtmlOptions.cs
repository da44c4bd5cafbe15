// Stand-in for Aspose.Slides' HtmlOptions: options for saving a presentation as one HTML file.
namespace Aspose.Slides.Export
{
    public class HtmlOptions : ISaveOptions
    {
        public bool SvgResponsiveLayout { get; set; }

        public HtmlFormatter HtmlFormatter { get; set; }

        public NotesCommentsLayoutingOptions NotesCommentsLayouting { get; } = new NotesCommentsLayoutingOptions();
    }
}
