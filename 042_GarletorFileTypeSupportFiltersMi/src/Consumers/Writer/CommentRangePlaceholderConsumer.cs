/*
 * Writes a self-closing comment-range element whose element name is the comment type and whose
 * w:id attribute is the comment id.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{

    internal class CommentRangePlaceholderConsumer
    {
        private readonly Func<TextWriter> _textWriter;

        public CommentRangePlaceholderConsumer(Func<TextWriter> textWriter)
        {
            _textWriter = textWriter;
        }

        public virtual void Consume(string commentId, string commentType)
        {
            // For example, type "w:commentRangeStart" and id "3" produce <w:commentRangeStart
            // w:id="3"/>.
            _textWriter().Write("<{0} w:id=\"{1}\"/>", commentType, commentId);
        }
    }

}
