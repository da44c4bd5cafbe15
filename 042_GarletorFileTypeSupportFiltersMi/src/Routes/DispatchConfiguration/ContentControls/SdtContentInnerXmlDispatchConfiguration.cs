/*
 * Builds, once per instance, the ordered route list used when dispatching the inner XML of a
 * structured document tag's content. The container passed to the constructor is kept and is only
 * queried on the first Routes call. The eight resolved routes are stored in _routes, and the same
 * list object is returned afterwards, so any change a caller makes to it persists across calls.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls
{
    internal class SdtContentInnerXmlDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public SdtContentInnerXmlDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolution is deferred to this first call, so the container is not asked for any
            // route while this object is being constructed.
            return _routes ??
                   (_routes =
                       new List<IRoute<Entity>>
                       {
                           _container.Resolve<CustomTrackChangesRoute>(),
                           _container.Resolve<SaveStructuredDocumentTagContentInnerXmlToContextRoute>(),
                           _container.Resolve<StructuredDocumentTagContentRoute>(),
                           _container.Resolve<ApplyTrackChangesParserStdInnerXmlRoute>(),
                           _container.Resolve<StructuredDocumentTagContentDispatchRoute>(),
                           _container.Resolve<TableRunPropertiesEndRoute>(),
                           _container.Resolve<TableParagraphPropertiesEndRoute>(),
                           _container.Resolve<TableRunStatusCollectorRoute>()
                       });
        }
    }
}
