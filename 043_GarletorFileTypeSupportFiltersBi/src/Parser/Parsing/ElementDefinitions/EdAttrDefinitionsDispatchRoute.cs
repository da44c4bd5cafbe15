/*
 * Passes the EDAttrDefinitions collection of an element definition on to EdAttrDefDispatchRoute
 * and keeps no state of its own. It is gated by ProcessElementAttributeValues alone, whereas the
 * catalog route accepts either that setting or ProcessElementDefinitions. So with only element
 * definitions enabled, element definitions are still built, but their attribute definitions are
 * not passed on through this route.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class EdAttrDefinitionsDispatchRoute: DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        public EdAttrDefinitionsDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _frameMakerSettingsContext = diContainer.Resolve<FrameMakerSettingsContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            if (!_frameMakerSettingsContext.CommonSettings.ProcessElementAttributeValues)
            {
                return false;
            }

            // The scope name is read only for collection start and end tags; any other type
            // returns false straight away.
            bool handle = (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);

            if (handle)
            {
                handle = _entityScopeContext.CurrentScope.Name == "EDAttrDefinitions";
            }

            return handle;
        }

        protected override void Handle(MifEntity message)
        {
            // Only the entity type and this route are passed on, and start and end tags are
            // treated alike.
            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<EdAttrDefDispatchRoute>());
        }
    }
}
