/*
 * Turns each unit-level XLIFF note into a comment on the paragraph unit being built. CanConsume
 * skips any note whose Id the notes-reference context reports as referenced, so only the other
 * notes become comments. For every note it accepts, Consume first hands new comment properties to
 * the builder context and then adds a comment made from the note's text and its mapped severity.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    using Localization.Xliff.OM.Core;

    using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
    using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
    using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
    using Garletor.FileTypeSupport.Filters.Xliff2.Services;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class UnitNoteConsumer : Consumer<XliffElementMessage<Note>>
    {
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly INotesReferencesContext _notesReferencesContext;

        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public UnitNoteConsumer(
            IParagraphUnitBuilderContext paragraphUnitBuilderContext,
            INotesReferencesContext notesReferencesContext,
            IGarletorFrameworkService garletorFrameworkService)
            : base()
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _notesReferencesContext = notesReferencesContext;

            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Returns false for a note the notes-reference context reports as referenced, so Consume
        /// never runs for that note.
        /// </summary>
        protected override bool CanConsume(
            XliffElementMessage<Note> message)
        {
            return !_notesReferencesContext.IsNoteReferenced(message.XliffElement.Id);
        }

        /// <summary>
        /// The order matters: comment properties are prepared before the comment is added, and this
        /// pair runs once for each note that is accepted.
        /// </summary>
        protected override void Consume(
            XliffElementMessage<Note> message)
        {
            var note = message.XliffElement;

            PrepareParagraphUnitComments();
            AddNewComment(note);
        }

        private void PrepareParagraphUnitComments()
        {
            var commentProperties = _garletorFrameworkService.CreateCommentProperties();

            _paragraphUnitBuilderContext.PrepareComments(commentProperties);
        }

        private void AddNewComment(
            Note note)
        {
            // Gets the note's severity through the GetMappedSeverity extension method, and that
            // value is passed with the note text to build the comment.
            var severity = note.GetMappedSeverity();

            var comment = _garletorFrameworkService.CreateComment(note.Text, severity);

            _paragraphUnitBuilderContext.AddComment(comment);
        }
    }
}
