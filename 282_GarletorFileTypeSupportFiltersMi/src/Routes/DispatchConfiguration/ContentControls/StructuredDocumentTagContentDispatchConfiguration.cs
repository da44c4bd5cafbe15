/*
 * Builds, on first request, the ordered list of entity handlers used for structured document tag
 * content, and hands back that same list on every later request. Each handler is the Handle method
 * of a route object resolved from the shared container and bound into an Action<Entity> delegate,
 * so the route instances chosen at the first call stay fixed for the life of this object.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Readers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.ContentControls
{
    internal class StructuredDocumentTagContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until Routes() first runs; after that it holds the one list every caller receives,
        /// so a caller that changes the list changes it for all callers.
        /// </summary>
        private List<Action<Entity>> _routes;

        public StructuredDocumentTagContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The entries keep the order written here: deleted and inserted run and range
                // routes come first, then text runs, table cells, paragraphs, content control,
                // table and hyperlink routes. The marker route is given the shared paragraph
                // content names from CommonConstants rather than a local array.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<DeletedRunContentDispatchRoute>().Handle,
                    _container.Resolve<DeletedRunContentRoute>().Handle,
                    _container.Resolve<InsertedRunContentDispatchRoute>().Handle,
                    _container.Resolve<InsertedRunContentRoute>().Handle,
                    _container.Resolve<DeletedRangeStartRoute>().Handle,
                    _container.Resolve<DeletedRangeEndRoute>().Handle,
                    _container.Resolve<InsertedRangeStartRoute>().Handle,
                    _container.Resolve<InsertedRangeEndRoute>().Handle,
                    _container.Resolve<TextRunDispatchRoute>().Handle,
                    _container.Resolve<TextRunRoute>().Handle, 
                    _container.Resolve<Parser.TableCellDispatchRoute>().Handle,
                    _container.Resolve<Parser.MarkEntityAsHandledRoute, string[]>(Constants.CommonConstants.ParagraphContent).Handle,
                    _container.Resolve<Parser.ParagraphDispatchRoute>().Handle,
                    _container.Resolve<Parser.BookmarkRoute>().Handle,
                    _container.Resolve<Parser.ParagraphRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagContentDispatchRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagContentRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagRoute>().Handle,
                    _container.Resolve<Parser.TableDispatchRoute>().Handle,
                    _container.Resolve<Parser.HyperlinkRoute>().Handle,
                    _container.Resolve<SaveSdtContentOpeningXmlRoute>().Handle
                };
            }
            return _routes;
        }
    }
}
