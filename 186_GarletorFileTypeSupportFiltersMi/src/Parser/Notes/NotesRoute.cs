/*
 * Turns a finished notes element into structured output. When the closing notes tag arrives, the
 * route opens a "garletor:note" context and tags it with the current note's slide id. It then
 * hands each element of the note's content to the shared slide content visitor, and closes the
 * context afterwards. The note being emitted is whichever one NotesContext holds as current at
 * that moment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
    internal class NotesRoute : IRoute<Entity>
    {
        private readonly SlideContentVisitor _slideContentVisitor;
        private readonly NotesContext _notesContext;
        private readonly ContextInfoService _contextInfoService;

        public NotesRoute(SlideContentVisitor slideContentVisitor, NotesContext notesContext, ContextInfoService contextInfoService)
        {
            _slideContentVisitor = slideContentVisitor;
            _notesContext = notesContext;
            _contextInfoService = contextInfoService;
        }

        /// <summary>
        /// Only the closing tag matches, so the route acts after the reader has passed the whole
        /// notes element, not when it starts.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("notes") && entity.IsEndTag();
        }

        /// <summary>
        /// The leave call must come after the loop so that every visited element falls inside the
        /// note context opened by the enter call.
        /// </summary>
        public void Handle(Entity entity)
        {
            EnterNoteStructureInfo();

            foreach (var slideElement in _notesContext.CurrentNote.Content)
            {
                slideElement.AcceptVisitor(_slideContentVisitor);
            }

            LeaveNoteStructureInfo();
        }

        private void EnterNoteStructureInfo()
        {
            var noteContext = _contextInfoService.EnterContextAndSetStructureInfo("garletor:note");

            // The metadata is set on the context object returned by the enter call, so it is
            // attached to this note's context only.
            noteContext.SetMetaData("SlideId", _notesContext.CurrentNote.SlideId);
        }

        private void LeaveNoteStructureInfo()
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}
