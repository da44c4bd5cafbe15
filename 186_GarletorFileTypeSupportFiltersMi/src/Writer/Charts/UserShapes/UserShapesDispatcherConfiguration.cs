/*
 * Supplies the routes used when user shapes files are rewritten, resolving each one from the
 * container when Configure is called. Compared with the chart configuration, it adds routes for
 * list level paragraph properties, non-visual drawing properties and hyperlinks between the
 * namespace route and the text writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal class UserShapesDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public UserShapesDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Registration order runs from the scope context and namespace routes through the
            // property and hyperlink routes. DrawingTextWriterRoute comes next, and
            // DrawingFallbackWriterRoute is registered last.
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<UserShapesNamespaceRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ListLevelParagraphPropertiesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<NonVisualDrawingPropertiesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<HyperlinkRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingTextWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingFallbackWriterRoute>());
        }
    }
}
