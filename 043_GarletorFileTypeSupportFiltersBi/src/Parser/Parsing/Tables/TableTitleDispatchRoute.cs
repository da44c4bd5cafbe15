/*
 * Routes the content of a table title (TblTitle). It claims every collection start and end tag
 * while TblTitle is the current scope, and passes only the tag type to the active-routes provider.
 * The child routes it registers handle paragraphs and footnotes, including the variants made for
 * table titles and tables.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableTitleDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfiguration;
        private readonly IComponentContext _diContext;

        public TableTitleDispatchRoute(IComponentContext diContext,
            EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRoutesConfiguration) : base(diContext)
        {
            _entityScopeContext = entityScopeContext;
            _activeRoutesConfiguration = activeRoutesConfiguration;
            _diContext = diContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The check uses the current scope, not the entity's name. For example, a Para start
            // tag inside a title also matches, as does the TblTitle end tag while that scope is
            // still current.
            return _entityScopeContext.CurrentScope.Name == "TblTitle" &&
                   (message.Type == EntityType.CollectionEndTag || message.Type == EntityType.CollectionStartTag);
        }

        protected override void Handle(MifEntity message)
        {
            _activeRoutesConfiguration.Process(message.Type, this);
        }
        
        protected override void RegisterRoutes()
        {
            // This dispatcher is registered first, followed by the four routes resolved from the
            // container in the order listed.
            this.AddRoute(this);
            this.AddRoute(_diContext.Resolve<ParaDispatchRoute>());
            this.AddRoute(_diContext.Resolve<ParaInTableTitleRoute>());
            this.AddRoute(_diContext.Resolve<FNoteInTablesRoute>());
            this.AddRoute(_diContext.Resolve<FNoteDispatchRoute>());
        }
    }
}
