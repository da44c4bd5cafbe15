/*
 * Names the five visitor kinds that IVisitor.Type reports; BuildOutputVisitor, being 0, is the
 * default.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// Types of visitors
    /// </summary>
    public enum VisitorType
    {
        BuildOutputVisitor,
        BuildVisitor,
        PageItemVisitor,
        RefItemVisitor,
        UserShapeVisitor
    }
}
