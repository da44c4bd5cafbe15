/*
 * Serves as the entry route for the ElementDefCatalog collection. It accepts the catalog's start
 * and end tags when either element definitions or element attribute values are to be processed,
 * and it registers ElementDefDispatchRoute beneath itself. It keeps no state and treats start and
 * end tags alike. Because the gate is either-or, the catalog is entered when only one setting is
 * on, and the narrower checks in EdAttrDefinitionsDispatchRoute and
 * AbstractEdAffixRulesDispatchRoute then decide which parts of each element definition are
 * processed.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class ElementDefCatalogDispatchRoute: DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        public ElementDefCatalogDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _frameMakerSettingsContext = diContainer.Resolve<FrameMakerSettingsContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            var commonSettings = _frameMakerSettingsContext.CommonSettings;

            // Example: definitions off and attribute values on gives true, so ElementDef
            // collections are still parsed for their attribute definitions.
            bool processElementDefsOrAttrValues = commonSettings.ProcessElementDefinitions || commonSettings.ProcessElementAttributeValues;

            if (processElementDefsOrAttrValues)
            {
                bool handle = (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);

                if (handle)
                {
                    handle = _entityScopeContext.CurrentScope.Name == "ElementDefCatalog";
                }

                return handle;
            }

            return false;
        }

        protected override void Handle(MifEntity message)
        {
            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<ElementDefDispatchRoute>());
        }
    }
}
