/*
 * Turns each comment message into a file-level XLIFF note. It reads the comment's "FileId"
 * metadata and switches the shared file-notes context to that file. It then builds a note from the
 * comment, sets the note's priority from the comment's severity, and adds it to the context. The
 * switch has to come before AddNote so the note is stored under the file the comment belongs to.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class FileCommentConsumer : Consumer<CommentMessage>
    {
        private readonly IXliffElementBuilder _xliffElementBuilder;
        private readonly IFileNotesContext _fileNotesContext;

        public FileCommentConsumer(IXliffElementBuilder xliffElementBuilder, IFileNotesContext fileNotesContext)
        {
            _xliffElementBuilder = xliffElementBuilder;
            _fileNotesContext = fileNotesContext;
        }

        protected override void Consume(CommentMessage message)
        {
            var comment = message.Comment;

            SwitchToFile(comment);

            var note = _xliffElementBuilder.BuildNote(comment);

            note.MapToPriority(comment.Severity);

            _fileNotesContext.AddNote(note);
        }

        private void SwitchToFile(IMetaDataContainer metaDataContainer)
        {
            // ReSharper disable once StringLiteralTypo
            const string IdKey = "FileId";

            // The file id is taken from the comment's own metadata under the fixed key "FileId",
            // not from any state held by this consumer.
            string fileId = metaDataContainer.GetMetaData(IdKey);

            _fileNotesContext.SwitchToFile(fileId);
        }
    }
}
