/*
 * Handles an opening cacheFields tag by calling ResetCacheFields on the shared
 * PivotTableWriterContext and declines every other entity, including the closing cacheFields tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class CacheFieldsRoute : IRoute<Entity>
    {
        private const string CacheFieldsTag = "cacheFields";

        private readonly PivotTableWriterContext _pivotTableWriterContext;

        public CacheFieldsRoute(PivotTableWriterContext pivotTableWriterContext)
		{
			_pivotTableWriterContext = pivotTableWriterContext;
		}

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded so the reset runs only for the opening tag and not again when
            // the element closes.
            if (!entity.LocalNameIs(CacheFieldsTag) || entity.IsEndTag())
            {
                return false;
            }
            
            return true;
        }

        public void Handle(Entity entity)
        {
            _pivotTableWriterContext.ResetCacheFields();
        }
    }
}
