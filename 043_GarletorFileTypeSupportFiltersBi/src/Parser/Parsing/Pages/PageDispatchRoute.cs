/*
 * Dispatches everything inside a Page collection. When a collection opens or closes while the
 * current scope is Page, it passes the tag type and itself to the active-routes provider. On a
 * start tag it also creates a new Page and appends it to the document model's page list. Its child
 * routes cover page details, text rectangles, text lines, frames and math. Each of the last four
 * is registered as an in-page route followed by its dispatch route.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages
{
    internal class PageDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly MifObjectModelContext _mifObjectModelContext;
        private readonly PageCreationContext _pageContext;
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _routesProvider;
        private readonly EntityScopeContext _scopeContext;

        public PageDispatchRoute(IComponentContext diContainer,
            ActiveRoutesConfigurationProvider routesProvider,
            EntityScopeContext scopeContext,
            PageCreationContext pageContext,
            MifObjectModelContext mifObjectModelContext)
            : base(diContainer)
        {
            _diContainer = diContainer;
            _routesProvider = routesProvider;
            _scopeContext = scopeContext;
            _pageContext = pageContext;
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override void RegisterRoutes()
        {
            // The dispatcher adds itself to its own route list, so it stays active alongside the
            // page's child routes. Routes are added in the order written here.
            AddRoute(this);
            AddRoute(_diContainer.Resolve<PageDetailsProcessorRoute>());
            AddRoute(_diContainer.Resolve<TextRectangleAsPageChildRoute>());
            AddRoute(_diContainer.Resolve<TextRectangleDispatchRoute>());
            AddRoute(_diContainer.Resolve<TextLineInPageRoute>());
            AddRoute(_diContainer.Resolve<TextLineDispatchRoute>());
            AddRoute(_diContainer.Resolve<FrameInPageRoute>());
            AddRoute(_diContainer.Resolve<FrameDispatchRoute>());
            AddRoute(_diContainer.Resolve<MathInPageRoute>());
            AddRoute(_diContainer.Resolve<MathDispatchRoute>());
        }

        protected override bool CanHandle(MifEntity message)
        {
            return (_scopeContext.CurrentScope.Name == "Page") && 
                (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            // The provider is called before any new page is prepared, for start and end tags
            // alike. Only a start tag creates and adds a Page, so after the end tag PageInProgress
            // still refers to the last page.
            _routesProvider.Process(message.Type, this);

            if (message.Type == EntityType.CollectionStartTag)
            {
                _pageContext.PreparePage();
                _mifObjectModelContext.Pages.Add(_pageContext.PageInProgress);
            }
        }
    }
}
