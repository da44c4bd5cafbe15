/*
 * Supplies the route list for paragraph content as an IDispatchRoutesConfiguration. The first call
 * to Routes() resolves twenty-seven routes from the injected Container and stores them in _routes,
 * and each later call returns that stored list. Resolution waits until that first call, so the
 * container's registrations only need to exist by then.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        #region Class Memeber declaration
        /// <summary>
        /// Used only inside Routes(). A null container shows up as an exception on the first
        /// Routes() call rather than in the constructor.
        /// </summary>
        private readonly Container _container;
		/// <summary>
		/// Stays null until Routes() first builds it, then holds the one list that every caller
		/// receives.
		/// </summary>
		private List<IRoute<Entity>> _routes;
        #endregion

        /// <summary>
        /// Stores the container without resolving anything, so construction cannot fail on a
        /// missing registration.
        /// </summary>
        public ParagraphDispatchConfiguration(Container container)
            : base()
        {
            _container = container;
        }

        /// <summary>
        /// Callers share the returned list, so adding or removing entries on it changes what every
        /// later call sees.
        /// </summary>
        public List<IRoute<Entity>> Routes()
        {
            // Entries sit in the order written, and any consumer of the list sees them in that
            // order. Each dispatch route that has a matching route comes right before it, as with
            // TextRunDispatchRoute and TextRunRoute. MarkEntityAsHandledRoute is the only entry
            // resolved through the two-type-argument Resolve overload, which is handed
            // CommonWordConstants.ParagraphContent as its string[] argument.
            return _routes ?? (_routes = new List<IRoute<Entity>>
                                           {
                                               _container.Resolve<DeletedRunContentDispatchRoute>(),
                                               _container.Resolve<DeletedRunContentRoute>(),
                                               _container.Resolve<CustomTrackChangesRoute>(),
                                               _container.Resolve<InsertedRunContentDispatchRoute>(),
                                               _container.Resolve<InsertedRunContentRoute>(),
                                               _container.Resolve<SimpleFieldDispatchRoute>(),
                                               _container.Resolve<TextRunDispatchRoute>(),
                                               _container.Resolve<TextRunRoute>(),
                                               _container.Resolve<RubyTagDispatchRoute>(),
                                               _container.Resolve<TableRunStatusCollectorRoute>(),
                                               _container.Resolve<HyperlinkDispatchRoute>(),
                                               _container.Resolve<HyperlinkRoute>(),
                                               _container.Resolve<OfficeMathParagraphDispatchRoute>(),
                                               _container.Resolve<OfficeMathParagraphRoute>(),
                                               _container.Resolve<OfficeMathDispatchRoute>(),
                                               _container.Resolve<OfficeMathRoute>(),

                                               _container.Resolve<SmartTagDispatchRoute>(),
                                               _container.Resolve<ParagraphPropertiesDispatchRoute>(),
                                               _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                                               _container.Resolve<StructuredDocumentTagRoute>(),
                                               _container.Resolve<MarkEntityAsHandledRoute, string[]>(
                                                   CommonWordConstants.ParagraphContent),

                                               _container.Resolve<ParagraphDispatchRoute>(),
                                               _container.Resolve<ParagraphRoute>(),
                                               _container.Resolve<BidiOverrideAndEmbeddedRoute>(),
                                               _container.Resolve<BookmarkRoute>(),
                                               _container.Resolve<CommentRangeRoute>(),
                                               _container.Resolve<PermissionRoute>()
                                           });
           
        }
    }
}
