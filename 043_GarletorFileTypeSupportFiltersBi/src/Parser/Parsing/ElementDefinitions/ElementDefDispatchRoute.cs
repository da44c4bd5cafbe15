/*
 * Creates one ElementDef for each ElementDef collection and makes it the current element
 * definition that the nested prefix, suffix and attribute-definition routes write into. The start
 * tag adds the new definition to the catalog and stores it in ElementDefParsingContext. The end
 * tag clears it, and the registered child routes handle what lies between.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class ElementDefDispatchRoute: DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly ElementDefParsingContext _elementDefParsingContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public ElementDefDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _elementDefParsingContext = diContainer.Resolve<ElementDefParsingContext>();
            _mifObjectModelContext = diContainer.Resolve<MifObjectModelContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            bool handle = (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);

            // The scope name is read for every message type, because &= does not short-circuit.
            handle &= _entityScopeContext.CurrentScope.Name == "ElementDef";

            return handle;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                var elementDef = new ElementDef();

                // Added to the catalog at the start tag, before any of its contents are parsed, so
                // the catalog keeps the definition even if nothing inside it is handled.
                _mifObjectModelContext.ElementDefCatalog.Add(elementDef);
                _elementDefParsingContext.CurrentElementDef = elementDef;
            }
            else
            {
                // Cleared so that routes which read CurrentElementDef after this collection ends
                // do not see this definition.
                _elementDefParsingContext.CurrentElementDef = null;
            }

            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            // This route is registered first, followed by the routes for the collections and leaf
            // tags found inside an element definition.
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<EdPrefixRulesDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<EdSuffixRulesDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<EdAttrDefinitionsDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<ElementDefInnerEntitiesRoute>());
        }
    }
}
