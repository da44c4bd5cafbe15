using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    internal partial class DocxWriterConfiguration
    {
        /// <summary>
        /// The routes every entity of a part being written goes through, in this order: the mark
        /// of the previous entity is cleared and the scopes followed; illustration markup is
        /// buffered; the entities that are written in a form of their own (content controls,
        /// comments, bookmarks, tracked custom XML, permissions, signature lines) are written and
        /// marked; the content of the paragraph unit being written takes the place of its entities;
        /// reading pauses at the unit's end; and whatever no route wrote is copied.
        /// </summary>
        private void RegisterEntityHandledRoutes(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<InitializeEntityWasAlreadyHandledRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<IllustrationEntitiesCollectorRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations.AlternateContentFallbackRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SwitchParagraphUnitRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<StructuredDocumentTagRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentEntityTypeRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentEntitiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<BookmarkEntitiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CustomTrackChangesEntitiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PermissionsRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SignatureLineRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ReplaceTargetContentRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PauseWriterRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FallbackEntityRoute>());
        }
    }
}
