/*
 * Underline styles with lowercase names; the @ prefix lets the keyword double serve as a member
 * name.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.QuickInsert
{
    internal enum UnderlineStyle
    {
        single,
        @double,
        none
    }
}
