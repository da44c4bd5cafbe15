/*
 * Shared routing for table format (TblFormat) collections. Derived classes decide where each new
 * format is stored. On a start tag, Handle first passes the tag type to the active-routes
 * provider. It then creates a fresh TableFormat, stores it as the shared format in progress, and
 * gives it to AddToParent. The registered child routes then fill that object with name, direction
 * and paragraph formats.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal abstract class TableFormatAbstractDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfiguration;
        private readonly IComponentContext _diContainer;
        private readonly TableFormatParsingContext _tableFormatParsingContext;
        private readonly EntityScopeContext _entityScopeContext;

        /// <summary>
        /// This is called once per accepted start tag, after the format has been set as the
        /// in-progress one. Derived fields set in a derived constructor are only assigned after
        /// this base constructor returns. They are therefore usable here at Handle time, but not
        /// during InitializeRoutes.
        /// </summary>
        protected abstract void AddToParent(TableFormat format);

        protected TableFormatAbstractDispatchRoute(IComponentContext diContainer,
            ActiveRoutesConfigurationProvider activeRoutesConfiguration,
            TableFormatParsingContext tableFormatParsingContext,
            EntityScopeContext entityScopeContext) : base(diContainer)
        {
            _activeRoutesConfiguration = activeRoutesConfiguration;
            _tableFormatParsingContext = tableFormatParsingContext;
            _entityScopeContext = entityScopeContext;
            _diContainer = diContainer;
            // The fields are assigned before this call, so anything it reaches through this
            // instance sees them set.
            InitializeRoutes();
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The condition matches a TblFormat start or end tag. It also matches any start or end
            // tag while the current scope is TblFormat. Leaf tags never match.
            return (message.Name == "TblFormat" || _entityScopeContext.CurrentScope.Name == "TblFormat") &&
                   (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            // The provider is called before a new format is created. An end tag leaves
            // TableFormatInProgress pointing at the format it closes.
            _activeRoutesConfiguration.Process(message.Type, this);
            if (message.Type == EntityType.CollectionStartTag)
            {
                _tableFormatParsingContext.TableFormatInProgress = new TableFormat();
                AddToParent(_tableFormatParsingContext.TableFormatInProgress);
            }
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<TableFormatInnerEntitiesRoute>());
            this.AddRoute(_diContainer.Resolve<PgfDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<PgfInTableFormatRoute>());
        }
    }
}
