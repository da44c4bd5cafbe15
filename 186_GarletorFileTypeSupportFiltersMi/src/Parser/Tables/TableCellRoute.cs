/*
 * Marks table cells in the structure context. A tc start tag enters an x-tm-table-cell context,
 * and the matching end tag leaves it, so any content published between the two is processed inside
 * the cell context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    internal class TableCellRoute : IRoute<Entity>
    {
        private readonly ContextInfoService _contextInfoService;

        public TableCellRoute(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tc"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _contextInfoService.EnterContextAndSetStructureInfo("x-tm-table-cell", null);
                return;
            }

            // A tc entity that is neither a start nor an end tag changes nothing. An unmatched
            // start tag leaves the cell context open.
            if (entity.IsEndTag())
            {
                _contextInfoService.LeaveCurrentContextAndStructureInfo();
            }
        }
    }
}
