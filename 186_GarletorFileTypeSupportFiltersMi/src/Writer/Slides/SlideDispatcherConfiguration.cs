using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    internal class SlideDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public SlideDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // for updating the presentation context with the current scope
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            // it should be the first route after scope context route
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PresentationSlideRoute>());
            // used in case of an existing presentation
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideNamespacesRoute>());

            // resolve slide creation id (PowerPoint independent from the main document)
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideCreationIdRoute>());

            // the visual elements route
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingTextWriterRoute>());
            // handles the 'Default Text Run Properties', 'Bullet', 'Indentation' and paragraph's alignment risks
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ListLevelParagraphPropertiesRoute>());

            // handles the illustration alt text
            dispatcher.RegisterRoute<Entity>(_container.Resolve<NonVisualDrawingPropertiesRoute>());

            // handles the hyperlink route
            dispatcher.RegisterRoute<Entity>(_container.Resolve<HyperlinkRoute>());

            // handles table properties ('hidden for rtl content')
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TablePropertiesRoute>());

            // handles table paragraph properties ('hidden for rtl content')
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableParagraphPropertiesRoute>());

            // resolve table column header cells (hidden)
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableGridRoute>());

            // handles text within tables
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableTextRunRoute>());

            // handles tables
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableRoute>());

            // the fallback route
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingFallbackWriterRoute>());
        }
    }
}
