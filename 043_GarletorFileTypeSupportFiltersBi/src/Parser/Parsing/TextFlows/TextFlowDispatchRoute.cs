/*
 * Dispatcher for a TextFlow collection. It claims the TextFlow start tag, and while the current
 * scope is TextFlow it also claims the end tag. Both tags are passed, together with itself, to the
 * active-route provider. RegisterRoutes places the routes for flow details, footnotes and
 * paragraphs behind the dispatcher.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows
{
    /// <summary>
    /// Dispatches Mif TextFlow entity
    /// </summary>
    internal class TextFlowDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _routesConfigurationProvider;
        private readonly EntityScopeContext _scopeContext;

        public TextFlowDispatchRoute(IComponentContext diContainer,
                                     ActiveRoutesConfigurationProvider routesConfigurationProvider,
                                     EntityScopeContext scopeContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _routesConfigurationProvider = routesConfigurationProvider;
            _scopeContext = scopeContext;
        }

        protected override void RegisterRoutes()
        {
            //first register "this" instance in order to preserve the executing order 
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<TextFlowDetailsProcessorRoute>());
            // The text-flow footnote route comes before the shared footnote dispatcher, and
            // ParaDispatchRoute comes before ParaAsTextFlowChildRoute.
            this.AddRoute(_diContainer.Resolve<FNoteInTextFlowRoute>());
            this.AddRoute(_diContainer.Resolve<FNoteDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<Parser.Parsing.MifPara.ParaDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<Parser.Parsing.MifPara.ParaAsTextFlowChildRoute>());
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Start tags are matched by their own name, but end tags only by the current scope
            // being TextFlow, whatever name the end tag carries.
            var handleTextFlowStart = message.Type == EntityType.CollectionStartTag && message.Name == "TextFlow";
            var handleTextFlowEnd = message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "TextFlow";

            return handleTextFlowStart || handleTextFlowEnd;
        }

        protected override void Handle(MifEntity message)
        {
            // No model object is created in this method; it only reports the tag type to the
            // provider.
            _routesConfigurationProvider.Process(message.Type, this);
        }
    }
}
