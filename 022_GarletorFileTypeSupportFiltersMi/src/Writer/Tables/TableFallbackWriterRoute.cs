/*
 * Catch-all route that writes an entity's markup unchanged unless another route has already
 * written it. CanHandle accepts every entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableFallbackWriterRoute : IRoute<Entity>
    {
        private readonly TableWriterContext _tableWriterContext;

        public TableFallbackWriterRoute(TableWriterContext tableWriterContext)
        {
            _tableWriterContext = tableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // The flag works once: clearing it here means the next entity is written normally. For
            // example, after CalculatedColumnFormulaRoute writes a formula, only that text entity
            // is skipped.
            if (_tableWriterContext.IsEntityHandled)
            {
                _tableWriterContext.IsEntityHandled = false;

                return;
            }

            _tableWriterContext.MarkupWriter.Write(entity.ToString());
        }
    }
}
