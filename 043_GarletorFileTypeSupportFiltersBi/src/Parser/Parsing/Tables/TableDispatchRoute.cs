/*
 * Drives parsing of a Tbl collection. While the current scope is Tbl, this route claims the
 * collection start and end tags and reports each one to the active-route provider together with
 * itself. On a start tag it also creates a new Table, makes it TableInProgress and appends it to
 * the object model's Tables list. RegisterRoutes wires in the child routes for format, title,
 * body, header, rows, columns and cells, as well as routes for footnotes, paragraphs and
 * conditionals. These routes share the TablesParsingContext that this class seeds.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly MifObjectModelContext _mifContext;
        private readonly TablesParsingContext _tablesParsingContext;

        public TableDispatchRoute(IComponentContext diContainer,
            EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRouteProvider,
            TablesParsingContext tablesParsingContext, MifObjectModelContext mifContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = entityScopeContext;
            _activeRouteProvider = activeRouteProvider;
            _tablesParsingContext = tablesParsingContext;
            _mifContext = mifContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The current scope must be Tbl, and only collection start and end tags pass; leaf
            // tags are rejected here.
            return _entityScopeContext.CurrentScope.Name == "Tbl" &&
                   (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            // Runs for both start and end tags, before the start-tag branch below creates the
            // table.
            _activeRouteProvider.Process(message.Type, this);

            if (message.Type == EntityType.CollectionStartTag)
            {
                // Each table start replaces TableInProgress; the earlier table remains in the
                // Tables list.
                _tablesParsingContext.TableInProgress = new Table();
                _mifContext.Tables.Add(_tablesParsingContext.TableInProgress);
            }
        }

        protected override void RegisterRoutes()
        {
            //first register "this" instance in order to preserve the executing order 
            AddRoute(this);
            // After the dispatcher itself, routes are registered in this sequence, and the comment
            // above ties that sequence to execution order.
            AddRoute(_diContainer.Resolve<TableInnerEntitiesRoute>());
            AddRoute(_diContainer.Resolve<TableFormatInTableDispatchRoute>());
            AddRoute(_diContainer.Resolve<TableTitleDispatchRoute>());

            AddRoute(_diContainer.Resolve<TableBodyRoute>());
            AddRoute(_diContainer.Resolve<TableHeaderRoute>());
            AddRoute(_diContainer.Resolve<TableRowRoute>());
            // Each table-specific route is registered ahead of the shared dispatcher for the same
            // entity: FNoteInTablesRoute before FNoteDispatchRoute, and ParaInTablesRoute before
            // ParaDispatchRoute.
            AddRoute(_diContainer.Resolve<FNoteInTablesRoute>());
            AddRoute(_diContainer.Resolve<FNoteDispatchRoute>());
            AddRoute(_diContainer.Resolve<ParaInTablesRoute>());
            AddRoute(_diContainer.Resolve<MifPara.ParaDispatchRoute>());
            AddRoute(_diContainer.Resolve<ConditionalInTableRoute>());
            AddRoute(_diContainer.Resolve<TableColumnRoute>());

            // TableCellRoute is registered last, after the column and conditional routes.
            AddRoute(_diContainer.Resolve<TableCellRoute>());
        }
    }
}
