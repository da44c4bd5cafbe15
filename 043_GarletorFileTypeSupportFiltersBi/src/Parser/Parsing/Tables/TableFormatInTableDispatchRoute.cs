/*
 * Stores a table format found inside a table as that table's local format.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class TableFormatInTableDispatchRoute : TableFormatAbstractDispatchRoute
    {
        private readonly TablesParsingContext _tablesParsingContext;
        public TableFormatInTableDispatchRoute(IComponentContext diContainer, 
            EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRoutesConfiguration,
            TableFormatParsingContext tableFormatParsingContext,
            TablesParsingContext tablesParsingContext) 
            : base(diContainer, activeRoutesConfiguration, tableFormatParsingContext, entityScopeContext)
        {
            _tablesParsingContext = tablesParsingContext;
        }

        protected override void AddToParent(TableFormat format)
        {
            // A table in progress must already exist. If a second format appears in the same
            // table, it replaces the first, because this assigns a property rather than adding to
            // a list.
            _tablesParsingContext.TableInProgress.LocalTableFormat = format;
        }
    }
}
