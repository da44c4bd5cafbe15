// Stand-in for Aspose.Slides' HtmlFormatter: the style sheet put into saved HTML and whether each slide's
// title is shown above it.
namespace Aspose.Slides.Export
{
    public class HtmlFormatter
    {
        private HtmlFormatter(string css, bool showSlideTitle)
        {
            Css = css ?? string.Empty;
            ShowSlideTitle = showSlideTitle;
        }

        internal string Css { get; }

        internal bool ShowSlideTitle { get; }

        public static HtmlFormatter CreateDocumentFormatter(string css, bool showSlideTitle)
        {
            return new HtmlFormatter(css, showSlideTitle);
        }
    }
}
