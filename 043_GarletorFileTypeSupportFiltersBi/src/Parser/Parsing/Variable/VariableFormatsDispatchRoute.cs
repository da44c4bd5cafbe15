/*
 * Dispatches the VariableFormats collection. It claims the collection's start tag by name and its
 * end tag by the current scope, passing the tag type to the active-routes provider. It registers
 * itself, the per-format route and the route for entities inside each format, so individual
 * formats are parsed while the collection is open.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableFormatsDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly EntityScopeContext _entityScopeContext;

        public VariableFormatsDispatchRoute(
            IComponentContext diContainer,
            ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider,
            EntityScopeContext entityScopeContext)
            : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesConfigurationProvider = activeRoutesConfigurationProvider;
            _entityScopeContext = entityScopeContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var isStartOfVariableFormats = message.Type == EntityType.CollectionStartTag && message.Name == "VariableFormats";
            // Matching the end tag by scope rather than name keeps it from claiming end tags of
            // nested collections such as a single VariableFormat.
            var isEndOfVariableFormats = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "VariableFormats";
            return isStartOfVariableFormats || isEndOfVariableFormats;
        }

        protected override void Handle(MifEntity message)
        {
            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        /// <summary>
        /// VariableFormatRoute must handle each format's start tag before the inner-entities route
        /// can fill that format through the shared context.
        /// </summary>
        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<VariableFormatRoute>());
            this.AddRoute(_diContainer.Resolve<VariableFormatInnerEntitiesRoute>());
        }
    }
}
