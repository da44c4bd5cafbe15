// Stand-in for Aspose.Diagram's DocumentProperties: the document properties of a diagram.
namespace Aspose.Diagram
{
    public class DocumentProperties
    {
        public string Title { get; set; }

        public string Subject { get; set; }

        public string Creator { get; set; }

        public string Manager { get; set; }

        public string Company { get; set; }

        public string Category { get; set; }

        public string Keywords { get; set; }

        public string Desc { get; set; }

        public string HyperlinkBase { get; set; }

        public string Language { get; set; }
    }
}
