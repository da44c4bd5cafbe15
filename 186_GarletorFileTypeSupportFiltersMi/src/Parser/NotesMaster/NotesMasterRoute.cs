/*
 * Finishes a notes master when its closing tag arrives. First it replays the presentation's stored
 * default text styles entities through a freshly configured dispatcher. Next it updates the
 * master's placeholder shapes from the notes master text styles. It then opens a
 * "garletor:masterpage" context tagged with the master's relationship target, and passes each
 * content element to the slide content visitor inside that context. Finally it leaves the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesMasterRoute : IRoute<Entity>
    {
        private readonly SlideContentVisitor _slideContentVisitor;
        private readonly NotesMasterContext _notesMasterContext;
        private readonly PresentationContext _presentationContext;
        private readonly ContextInfoService _contextInfoService;
        private readonly DefaultTextStylesDispatcherConfiguration _defaultTextStylesDispatcherConfiguration;

        public NotesMasterRoute(SlideContentVisitor slideContentVisitor, NotesMasterContext notesMasterContext, PresentationContext presentationContext, ContextInfoService contextInfoService, DefaultTextStylesDispatcherConfiguration defaultTextStylesDispatcherConfiguration)
        {
            _slideContentVisitor = slideContentVisitor;
            _notesMasterContext = notesMasterContext;
            _presentationContext = presentationContext;
            _contextInfoService = contextInfoService;
            _defaultTextStylesDispatcherConfiguration = defaultTextStylesDispatcherConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching only the closing tag means the steps below run after the whole notesMaster
            // element has been read.
            return entity.LocalNameIs("notesMaster") && entity.IsEndTag();
        }

        /// <summary>
        /// The order matters: styles are replayed and placeholder shapes updated before the visit,
        /// so the visitor sees the updated shapes. The leave call must come last so that every
        /// visited element falls inside the masterpage context.
        /// </summary>
        public void Handle(Entity entity)
        {
            ParseDefaultTextStyles();
            UpdateMasterPlaceholderShapesFromNotesStyles();
            EnterNotesMasterStructureInfo();

            foreach (var slideElement in _notesMasterContext.CurrentNotesMaster.Content)
            {
                slideElement.AcceptVisitor(_slideContentVisitor);
            }

            LeaveNotesMasterStructureInfo();
        }

        private void ParseDefaultTextStyles()
        {
            // A new dispatcher is built on each call, so routes registered by Configure do not
            // pile up across calls.
            var defaultTextStylesDispatcher = new Dispatcher();

            _defaultTextStylesDispatcherConfiguration.Configure(defaultTextStylesDispatcher);

            // If the presentation holds no default text styles entities, nothing is published and
            // the placeholder update that follows runs on whatever styles the context already has.
            foreach (var defaultTextStylesEntity in _presentationContext.DefaultTextStylesEntities)
            {
                defaultTextStylesDispatcher.Publish(defaultTextStylesEntity);
            }
        }

        private void UpdateMasterPlaceholderShapesFromNotesStyles()
        {
            _notesMasterContext.UpdatePlaceholderShapesFromNotesMasterTextStyles();
        }

        private void LeaveNotesMasterStructureInfo()
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }

        private void EnterNotesMasterStructureInfo()
        {
            var notesMasterContext = _contextInfoService.EnterContextAndSetStructureInfo("garletor:masterpage");

            // The metadata key comes from NotesConstants, and the value is the target of the notes
            // master's relationship, taken from the current master.
            notesMasterContext.SetMetaData(NotesConstants.NotesMasterRelativePathMetaKey, _notesMasterContext.CurrentNotesMaster.Relationship.Target);
        }
    }
}
