/*
 * Supplies a fixed, ordered list of routes for paragraph-level content, resolved from a container
 * the first time it is asked for and then kept. Track-change routes for deleted, custom and
 * inserted run content come first. Text content routes follow: runs, ruby, hyperlinks, math, smart
 * tags, paragraph properties and bidi override. A paragraph position recorder and a reduced
 * paragraph dispatch route close the list. Every call after the first returns the same list
 * instance.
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
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument;
using CustomTrackChangesRoute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls.CustomTrackChangesRoute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ParagraphReducedDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Source of every route instance; it is read only inside Routes, so no route is created
        /// until the list is first requested.
        /// </summary>
        private readonly Container _container;

        /// <summary>
        /// Null until the first Routes call builds it; afterwards it holds the cached list.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public ParagraphReducedDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The ?? assignment builds and stores the list only while _routes is null, so repeated
            // calls do not resolve routes again. MarkEntityAsHandledRoute is the one entry
            // resolved with an argument: the paragraph-content string array.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
#region Track Changes routes                      
                _container.Resolve<DeletedRunContentDispatchRoute>(),
                _container.Resolve<DeletedRunContentRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<InsertedRunContentDispatchRoute>(),
                _container.Resolve<InsertedRunContentRoute>(),
#endregion
#region TextContent            
                _container.Resolve<TextRunDispatchRoute>(),
                _container.Resolve<TextRunRoute>(),
                _container.Resolve<RubyTagDispatchRoute>(),
                _container.Resolve<HyperlinkDispatchRoute>(),
                _container.Resolve<HyperlinkRoute>(),
                _container.Resolve<OfficeMathParagraphDispatchRoute>(),
                _container.Resolve<OfficeMathParagraphRoute>(),
                _container.Resolve<OfficeMathDispatchRoute>(),
                _container.Resolve<OfficeMathRoute>(),
                _container.Resolve<SmartTagDispatchRoute>(),
                _container.Resolve<ParagraphPropertiesDispatchRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(CommonWordConstants.ParagraphContent),
                _container.Resolve<BidiOverrideAndEmbeddedRoute>(),
                _container.Resolve<ParagraphPositionRecorderRoute>(),
                _container.Resolve<ReducedParagraphDispatchRoute>()
#endregion
            });
        }
    }
}
