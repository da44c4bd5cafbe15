/*
 * Registers the writer routes used when rewriting a notes part, resolving each one from the
 * container and handing it to the dispatcher in a fixed order. The scope-context route goes first,
 * then the notes namespace and text routes, then the list-level, drawing, hyperlink and table
 * routes, and the catch-all fallback route goes last. Only registration happens here; the
 * dispatcher decides at run time which route handles each entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
    internal class NotesDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public NotesDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // ScopeContextRoute needs to be in the first position to be executed
            // in order to avoid wrong handling of entity mismatching in writer infrastructure
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<NotesNamespaceRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<NotesTextWriterRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<ListLevelParagraphPropertiesRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<NonVisualDrawingPropertiesRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<HyperlinkRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<TablePropertiesRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableParagraphPropertiesRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableGridRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableTextRunRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableRoute>());

            // NotesFallbackWriterRoute.CanHandle returns true for every entity, so it is
            // registered after all the more specific routes above it.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<NotesFallbackWriterRoute>());
        }
    }
}
