/*
 * Holds one stored threaded comment text together with its author id and date-time string.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal class CommentTextByAuthorId
    {
        public string AuthorId { get; set; }
        public string CommentText { get; set; }
        public string DateTime { get; set; }
    }
}
