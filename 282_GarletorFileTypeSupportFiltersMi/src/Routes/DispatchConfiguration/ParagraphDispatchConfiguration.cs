/*
 * Defines the handlers applied to entities within a paragraph, as one ordered list of Handle
 * methods from routes resolved out of the container. Most kinds appear as a pair, a dispatch route
 * followed by its plain route: deleted and inserted run content, simple fields, text runs,
 * hyperlinks, Office Math paragraphs and Office Math, structured document tags and nested
 * paragraphs. Deleted and inserted range starts and ends, smart tags, paragraph properties, bidi
 * override, bookmarks and comment ranges have single entries. The list is created on the first
 * call to Routes and cached in _routes for all later calls.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class ParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null before the first Routes call; afterwards the same list object is returned each
        /// time.
        /// </summary>
        private List<Action<Entity>> _routes;

        public ParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // MarkEntityAsHandledRoute sits in the middle of the list and is resolved with
                // CommonConstants.ParagraphContent, an array defined outside this class, so a
                // change to that array changes what this entry is given. The paragraph, bidi,
                // bookmark and comment range routes still come after it in the list.
                _routes = new List<Action<Entity>>
                               {
                                   _container.Resolve<DeletedRunContentDispatchRoute>().Handle,
                                   _container.Resolve<DeletedRunContentRoute>().Handle,

                                   _container.Resolve<DeletedRangeStartRoute>().Handle,
                                   _container.Resolve<DeletedRangeEndRoute>().Handle,

                                   _container.Resolve<InsertedRangeStartRoute>().Handle,
                                   _container.Resolve<InsertedRangeEndRoute>().Handle,

                                   _container.Resolve<InsertedRunContentDispatchRoute>().Handle,
                                   _container.Resolve<InsertedRunContentRoute>().Handle,

                                   _container.Resolve<SimpleFieldDispatchRoute>().Handle,
                                   _container.Resolve<SimpleFieldRoute>().Handle,

                                   _container.Resolve<TextRunDispatchRoute>().Handle,
                                   _container.Resolve<TextRunRoute>().Handle,

                                   _container.Resolve<HyperlinkDispatchRoute>().Handle,
                                   _container.Resolve<HyperlinkRoute>().Handle,

                                   _container.Resolve<OfficeMathParagraphDispatchRoute>().Handle,
                                   _container.Resolve<OfficeMathParagraphRoute>().Handle,

                                   _container.Resolve<OfficeMathDispatchRoute>().Handle,
                                   _container.Resolve<OfficeMathRoute>().Handle,

                                   _container.Resolve<SmartTagDispatchRoute>().Handle,

                                   _container.Resolve<ParagraphPropertiesDispatchRoute>().Handle,

                                   _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                                   _container.Resolve<StructuredDocumentTagRoute>().Handle,

                                   _container.Resolve<MarkEntityAsHandledRoute, string[]>(CommonConstants.ParagraphContent).Handle,

                                   _container.Resolve<ParagraphDispatchRoute>().Handle,
                                   _container.Resolve<ParagraphRoute>().Handle,

                                   _container.Resolve<BidiOverrideAndEmbeddedRoute>().Handle,

                                   _container.Resolve<BookmarkRoute>().Handle,
                                   _container.Resolve<CommentRangeRoute>().Handle
                               };
            }

            return _routes;
        }
    }
}
