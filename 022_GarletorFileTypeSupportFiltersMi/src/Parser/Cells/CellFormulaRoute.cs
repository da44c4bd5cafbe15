/*
 * Marks the current cell as having a formula when an opening f element sits directly inside a c
 * element. It writes to whatever cell the shared CellContext holds, so the route that builds the
 * cell on the c start must run first; otherwise the flag lands on a blank placeholder cell.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

    internal class CellFormulaRoute : IRoute<Entity>
    {
        private readonly CellContext _cellContext;
        private readonly EntityScopeContext _entityScopeContext;

        public CellFormulaRoute(
            CellContext cellContext,
            EntityScopeContext entityScopeContext)
        {
            _cellContext = cellContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("f") ||
                entity.IsEndTag())
            {
                return false;
            }

            // Only the immediate parent counts, so an f element nested deeper inside a cell is
            // ignored.
            if (_entityScopeContext.ParentScopeName != "c")
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _cellContext.Cell.HasFormula = true;
        }
    }
}
