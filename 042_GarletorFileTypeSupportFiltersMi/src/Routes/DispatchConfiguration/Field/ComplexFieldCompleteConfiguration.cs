/*
 * Builds the route set used when a complex field is processed with its full range of content, from
 * text, tabs and breaks to drawings, tables, tracked insertions and deletions, equations, content
 * controls, nested fields and bookmarks. Routes() resolves forty-four routes from the shared
 * Container on its first call and keeps the list, so every later call hands back that same list
 * object. The routes are stored in the order written here, which is the order any consumer of
 * Routes() sees them.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
    /// <summary>
    /// One of several IDispatchRoutesConfiguration implementations, and the one with the widest
    /// route list among these field configurations: it holds every one of the seven routes in
    /// ComplexFieldReducedConfiguration.
    /// </summary>
    internal class ComplexFieldCompleteConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Shared container that supplies each route; it is read only inside Routes(), so no route
        /// is resolved at construction, only on the first Routes() call.
        /// </summary>
        private readonly Container _container;

        public ComplexFieldCompleteConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Lazily filled cache that stays null until Routes() first runs, then holds the same list
        /// for the object's lifetime.
        /// </summary>
        private List<IRoute<Entity>> _routes;
        public List<IRoute<Entity>> Routes()
        {
            // The null-coalescing assignment resolves and stores the list only while _routes is
            // still null. The cached list itself is returned, so an entry a caller adds or removes
            // stays changed for every later call.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<FieldSdtIntersectionCollectorRoute>(),
                _container.Resolve<TableFieldRoute>(),
                _container.Resolve<TableCollectorStartRoute>(),
                _container.Resolve<TableCollectorEndRoute>(),
                _container.Resolve<TableRunStatusCollectorRoute>(),
                _container.Resolve<DeletedContentConfigurationSwitchRoute>(),
                _container.Resolve<DeletedRunContentRoute>(),
                _container.Resolve<InsertedRunContentRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<OldPictureRoute>(),
                _container.Resolve<OldPictureDispatchRoute>(),
                _container.Resolve<TextRunRoute>(),
                _container.Resolve<TextRoute>(),
                _container.Resolve<TabRoute>(),
                _container.Resolve<DrawingRoute>(),
                _container.Resolve<DrawingDispatchRoute>(),
                _container.Resolve<AlternateContentRoute>(),
                _container.Resolve<AlternateContentDispatchRoute>(),
                _container.Resolve<TableRunPropertiesEndRoute>(),
                _container.Resolve<RunPropertiesDispatchRoute>(),
                _container.Resolve<SymbolRoute>(),
                _container.Resolve<BreakRoute>(),
                _container.Resolve<CarriageReturnRoute>(),
                _container.Resolve<HyphenRoute>(),
                _container.Resolve<CommentReferenceRoute>(),
                _container.Resolve<EmbeddedObjectDispatchRoute>(),
                _container.Resolve<PositionalTabRoute>(),
                _container.Resolve<EmbeddedObjectRoute>(),
                _container.Resolve<OfficeMathDispatchRoute>(),
                _container.Resolve<OfficeMathRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<ParagraphPropertiesInFieldsDispatchRoute>(),
                _container.Resolve<TableFieldDispatchRoute>(),
                _container.Resolve<SimpleFieldDispatchRoute>(),
                _container.Resolve<FieldCodeTextRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>(),
                _container.Resolve<ComplexFieldExtractedContentRoute>(),
                _container.Resolve<ComplexFieldContentRoute>(),
                _container.Resolve<ComplexFieldDispatchRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<RevisedFieldInstructionTextRoute>(),
                _container.Resolve<FieldRevisionMarkerIntersectionCollectorRoute>(),
            });
        }
    }
}
