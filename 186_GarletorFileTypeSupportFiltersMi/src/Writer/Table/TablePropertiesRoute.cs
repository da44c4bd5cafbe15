using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
    /// <summary>
    /// Notes that the table being written has table properties (a:tblPr), which are set right to
    /// left for a right-to-left target; they are written with the other entities.
    /// </summary>
    internal class TablePropertiesRoute : IRoute<Entity>
    {
        private readonly TableWriterService _tableWriterService;

        public TablePropertiesRoute(TableWriterService tableWriterService)
        {
            _tableWriterService = tableWriterService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("tblPr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            _tableWriterService.UpdateTableProperties(entity);
        }
    }
}
