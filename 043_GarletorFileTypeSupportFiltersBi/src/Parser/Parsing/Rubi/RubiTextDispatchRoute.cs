/*
 * Treats the rubi begin and end entities as the opening and closing of a collection. It claims
 * them by name alone, then hands the provider a start-tag or end-tag type in their place. The only
 * route it registers is itself.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Rubi
{
    internal class RubiTextDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;

        public RubiTextDispatchRoute(IComponentContext diContainer,
            ActiveRoutesConfigurationProvider activeRoutesProvider) : base(diContainer)
        {
            _activeRoutesProvider = activeRoutesProvider;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "RubiTextBegin" || message.Name == "RubiTextEnd";
        }

        protected override void Handle(MifEntity message)
        {
            // Any name other than RubiTextBegin is treated as an end. CanHandle lets through only
            // these two names, so that means RubiTextEnd.
            EntityType type = message.Name == "RubiTextBegin" ? EntityType.CollectionStartTag : EntityType.CollectionEndTag;
            _activeRoutesProvider.Process(type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
        }
    }
}
