using System;
using System.Collections.Generic;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    /// <summary>
    /// Writes where comments start and end in the document; the end carries the run with the
    /// reference to the comment, whose text goes to the comments part.
    /// </summary>
    internal class CommentRangeWriterService
    {
        private readonly Func<TextWriter> _textWriter;

        public CommentRangeWriterService(Func<TextWriter> textWriter)
        {
            _textWriter = textWriter;
        }

        public virtual void WriteCommentRangeStartTag(IEnumerable<CommentData> comments)
        {
            foreach (var comment in comments)
            {
                _textWriter().Write("<w:commentRangeStart w:id=\"{0}\"/>", comment.Id);
            }
        }

        public virtual void WriteCommentRangeEnd(IEnumerable<CommentData> comments)
        {
            foreach (var comment in comments)
            {
                _textWriter().Write("<w:commentRangeEnd w:id=\"{0}\"/><w:r><w:commentReference w:id=\"{0}\"/></w:r>", comment.Id);
            }
        }
    }
}
