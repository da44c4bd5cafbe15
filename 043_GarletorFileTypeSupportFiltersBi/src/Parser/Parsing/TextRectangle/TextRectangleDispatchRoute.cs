/*
 * Routes the contents of a TextRect collection. It claims collection start and end tags while the
 * current scope is TextRect and passes their type to the active-routes provider. Leaf tags are
 * left to TextRectangleDetailsProcessorRoute, which it registers as a child route.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle
{
    internal class TextRectangleDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
        private readonly EntityScopeContext _scopeContext;

        public TextRectangleDispatchRoute(IComponentContext diContainer, ActiveRoutesConfigurationProvider activeRoutesProvider, EntityScopeContext scopeContext)
            : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesProvider = activeRoutesProvider;
            _scopeContext = scopeContext;
        }

        protected override void RegisterRoutes()
        {
            // The route registers itself among its children, with the details processor alongside.
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<TextRectangleDetailsProcessorRoute>());
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Both start and end tags are matched by the current scope name, not by the tag's own
            // name. Leaf tags never satisfy this check.
            return (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag)
                && _scopeContext.CurrentScope.Name == "TextRect";
        }

        protected override void Handle(MifEntity message)
        {
            _activeRoutesProvider.Process(message.Type, this);
        }
    }
}
