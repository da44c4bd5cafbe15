/*
 * Kinds of illustrations, with 2007-style shapes and groups kept apart from the other kinds.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    public enum IllustrationType
    {
        Picture,
        Shape,
        Shape2007,
        Group,
        Group2007,
        GroupShape,
        Canvas,
        Diagram,
        DiagramPoint
    }
}
