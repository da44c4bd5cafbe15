/*
 * Plain data holder for a comment's text, author and date, and the page and shape it belongs to.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments
{
    internal class Comment
    {
        public string Content { get; set; }

        public int CorrespondingPageId { get; set; }

        public string CorrespondingShapeId { get; set; }

        public DateTime Date { get; set; }

        public string AuthorName { get; set; }
    }
}
