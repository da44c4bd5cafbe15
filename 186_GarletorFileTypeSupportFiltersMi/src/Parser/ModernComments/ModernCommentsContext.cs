/*
 * Shared state while a comment part is parsed: the known authors, the comment being built and the
 * reply being built. Text content is written to the open reply if there is one, otherwise to the
 * comment. It is registered as a single instance, so every route works on the same object.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentsContext
    {
        private readonly List<Author> _commentAuthors;

        public Comment CurrentComment { get; set; }
        public Comment CurrentReply { get; set; }

        public ModernCommentsContext()
        {
            _commentAuthors = new List<Author>();
        }

        public void AddCommentAuthor(Author author)
        {
            _commentAuthors.Add(author);
        }

        public Author GetAuthorById(string id)
        {
            // Returns the first author with a matching id, so with duplicate ids the earliest
            // added one wins; no match gives null.
            return _commentAuthors.FirstOrDefault(a => a.Id == id);
        }

        public void AddReply(Comment reply)
        {
            // The reply list is created on the first reply, so a comment without replies keeps
            // Replies null, which the output code checks for.
            if (CurrentComment.Replies == null)
            {
                CurrentComment.Replies = new List<Comment>();
            }

            CurrentReply = reply;
            CurrentComment.Replies.Add(reply);
        }

        internal void SetCommentContent(string content)
        {
            var comment = GetCommentToUpdate();
            comment.Content = content;
        }

        private Comment GetCommentToUpdate()
        {
            // An open reply takes precedence, so text read between a reply's start and end tags
            // never overwrites the top comment's content.
            return CurrentReply ?? CurrentComment;
        }
    }
}
