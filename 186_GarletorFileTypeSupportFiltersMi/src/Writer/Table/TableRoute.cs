/*
 * Clears the shared hidden-table flag when a closing tbl tag is reached, so the next table's text
 * runs start out treated as visible. TableTextRunRoute reads this flag to decide whether to write
 * alignment properties, so the flag must stay set until the table's last run has been handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
    /// <summary>
    /// </summary>
    internal class TableRoute : IRoute<Entity>
    {
        private readonly TableWriterContext _tableWriterContext;

        /// <summary>
        /// </summary>
        /// <param name="tableWriterContext"></param>
        public TableRoute(TableWriterContext tableWriterContext)
        {
            _tableWriterContext = tableWriterContext;
        }

        /// <summary>
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tbl") || !entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// </summary>
        /// <param name="entity"></param>
        public void Handle(Entity entity)
        {
            // Opening tbl tags are ignored here; only the closing tag resets the flag.
            _tableWriterContext.IsHiddenTable = false;
        }
    }
}
