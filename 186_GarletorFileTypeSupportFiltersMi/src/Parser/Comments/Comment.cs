/*
 * Holds one comment's author, timestamp, time-zone bias, numeric id, text and slide id. The
 * constructor creates an empty Author, so Author starts out non-null.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class Comment
    {
        public Comment()
        {
            Author = new Author();
        }

        public Author Author { get; set; }
        public DateTime Date { get; set; }
        public int TimeZoneBias { get; set; }
        public int CommentId { get; set; }
        public string Content { get; set; }
        public string CorrespondingSlideId { get; set; }
    }
}
