/*
 * Builds the DOCX parser's message routing by resolving each route from the container and
 * registering its Handle method for the message type it receives. Fifteen routes are registered
 * for Entity messages. EntityNotHandled, ParagraphUnitProcessed and ParagraphSkipped get one route
 * each. Configure has to run on a dispatcher before these routes can receive anything from it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class DocxParserConfiguration : IDispatcherConfiguration
    {
        /// <summary>
        /// Used only inside Configure, so routes are resolved when a dispatcher is configured, not
        /// when this object is built.
        /// </summary>
        private readonly Container _container;

        public DocxParserConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Each RegisterRoute call ties a message type to a delegate bound to a freshly resolved
        /// route object, so calling Configure again resolves every route again.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            // The Entity routes are registered in this sequence, from scope context through notes,
            // comments, relationships, drawing, theme and settings parts to context information.
            // Put a new Entity route at the point in the sequence where it belongs.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<EntityBatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<MarkWhitespaceAsHandledRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<EndnotesDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FootnoteDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentsDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<RelationshipsDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DiagramDataModelDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingPersistLayoutDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ThemeDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SettingsDispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ReferenceContentRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FileRootEntitiesRouter>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>().Handle);
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ContextInformationRoute>().Handle);

            // These routes take messages other than Entity: elements reported as not handled, and
            // paragraph units that were processed or skipped.
            dispatcher.RegisterRoute<EntityNotHandled>(_container.Resolve<NotHandledElementRoute>().Handle);
            dispatcher.RegisterRoute<ParagraphUnitProcessed>(_container.Resolve<ParagraphUnitProcessedRoute>().Handle);
            dispatcher.RegisterRoute<ParagraphSkipped>(_container.Resolve<ParagraphSkippedRoute>().Handle);
        }
    }
}
