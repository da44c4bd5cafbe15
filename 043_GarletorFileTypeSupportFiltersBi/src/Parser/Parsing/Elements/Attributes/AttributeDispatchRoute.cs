/*
 * Passes the start and end tags of an Attribute collection to the active-routes provider, together
 * with this route, when attribute value processing is enabled. Its child routes are itself and the
 * route for entities inside the attribute. All dependencies are resolved from the Autofac
 * container in the constructor.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes
{
    //EntityScope/cElement/cAttributeDef
    internal class AttributeDispatchRoute : DispatchRoute<MifEntity>
    {
        /// <summary>
        /// Kept so RegisterRoutes can resolve the inner-entities route from the container.
        /// </summary>
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        public AttributeDispatchRoute(IComponentContext diContainer) : base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _frameMakerSettingsContext = diContainer.Resolve<FrameMakerSettingsContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Uses the same setting and scope test as the attribute-creating routes, but also
            // accepts end tags, so the closing of the Attribute collection reaches the provider as
            // well.
            return _frameMakerSettingsContext.CommonSettings.ProcessElementAttributeValues &&
                    (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag) &&
                   _entityScopeContext.CurrentScope.Name == "Attribute";
        }

        protected override void Handle(MifEntity message)
        {
            // Both start and end tags reach this call, and the type passed along lets the provider
            // tell them apart.
            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute<MifEntity>(this);//self reference to handle attribute cnt set
            this.AddRoute(_diContainer.Resolve<AttributeInnerEntitiesRoute>());
        }
    }
}
