/*
 * Holds the ordered route list applied within a ruby base. It covers hyperlinks, text runs,
 * track-change routes, structured document tags and a mark-as-handled route for paragraph content.
 * Bookmarks, comment ranges, simple fields, content parts and math routes follow, with the ruby
 * base dispatch route itself last. It shares much of the paragraph-level set; the list is built
 * from the container only on the first Routes call and cached afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using CustomTrackChangesRoute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls.CustomTrackChangesRoute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class RubyBaseTagDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Lazily filled cache; null means Routes has not yet run on this instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        /// <summary>
        /// Only stores the container without resolving anything, so constructing the configuration
        /// is cheap and route creation is deferred.
        /// </summary>
        public RubyBaseTagDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The CustomTrackChangesRoute alias ties its Resolve call to the ContentControls type,
            // even if another imported namespace declares the same name. MarkEntityAsHandledRoute
            // receives CommonWordConstants.ParagraphContent, the same argument the paragraph
            // configuration passes.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<HyperlinkDispatchRoute>(),
                _container.Resolve<HyperlinkRoute>(),
                _container.Resolve<TextRunDispatchRoute>(),
                _container.Resolve<TextRunRoute>(),
                _container.Resolve<DeletedRunContentDispatchRoute>(),
                _container.Resolve<DeletedRunContentRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<InsertedRunContentDispatchRoute>(),
                _container.Resolve<InsertedRunContentRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(CommonWordConstants.ParagraphContent),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<SimpleFieldDispatchRoute>(),
                _container.Resolve<ContentPartDispatchRoute>(),
                _container.Resolve<ContentPartRoute>(),
                _container.Resolve<OfficeMathDispatchRoute>(),
                _container.Resolve<OfficeMathRoute>(),
                _container.Resolve<OfficeMathParagraphDispatchRoute>(),
                _container.Resolve<OfficeMathParagraphRoute>(),
                _container.Resolve<RubyBaseTagDispatchRoute>()          
            });
        }
    }
}
