/*
 * Attaches a parsed conditional to the table part that encloses it. The inherited
 * ConditionalDispatchRoute takes the base dependencies, and the AddToParent override here receives
 * the finished Conditional and chooses its owner from the name of the parent entity scope. A
 * conditional under a Row is stored on the row in progress, and one under a TableColumn is stored
 * on the column in progress. Both targets come from the shared TablesParsingContext that the other
 * table routes fill.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables
{
    internal class ConditionalInTableRoute : ConditionalDispatchRoute
    {
        /// <summary>
        /// Same EntityScopeContext instance that is passed to the base constructor, kept here so
        /// AddToParent can read the parent scope.
        /// </summary>
        private readonly EntityScopeContext _entityScopeContext;
        private readonly TablesParsingContext _tablesParsingContext;

        public ConditionalInTableRoute(IComponentContext diContainer,
                                       ActiveRoutesConfigurationProvider activeRoutesProvider,
                                       EntityScopeContext scopeContext,
                                       ConditionalParsingContext conditionalParsingContext,
                                       ParaLineCreationContext paraLineCreationContext,
                                       MifObjectModelContext mifObjectModelContext,
                                       TablesParsingContext tablesParsingContext)
        : base(diContainer, activeRoutesProvider, scopeContext, conditionalParsingContext, paraLineCreationContext, mifObjectModelContext)
        {
            _entityScopeContext = scopeContext;
            _tablesParsingContext = tablesParsingContext;
        }

        public override void AddToParent(Parser.MifObjectModel.Conditional.Conditional conditional)
        {
            // Any parent scope name other than the two below matches no case, so this route
            // attaches the conditional nowhere.
            switch (_entityScopeContext.ParentScope.Name)
            {
                case "Row":
                    // A row must be in progress; a second conditional under the same row
                    // overwrites the first.
                    _tablesParsingContext.RowInProgress.RowConditional = conditional;
                    break;
                case "TableColumn":
                    _tablesParsingContext.ColumnInProgress.ColumnConditional = conditional;
                    break;
            }
        }
    }
}
