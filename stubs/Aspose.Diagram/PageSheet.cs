// Stand-in for Aspose.Diagram's PageSheet: the sheet of a page: its user cells, comments and properties.
namespace Aspose.Diagram
{
    public class PageSheet
    {
        public UserCollection Users { get; } = new UserCollection();

        public AnnotationCollection Annotations { get; } = new AnnotationCollection();

        public PageProps PageProps { get; } = new PageProps();
    }
}
