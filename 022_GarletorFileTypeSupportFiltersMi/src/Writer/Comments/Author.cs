/*
 * Holds a numeric author identifier together with an author name.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    internal class Author
    {
        public int AuthorId { get; set; }
        public string AuthorName { get; set; }
    }
}
