using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
    /// <summary>
    /// Keeps what the table writer routes need of the table being written: whether its graphic
    /// frame is hidden, and whether it has table properties; and sets a shown table right to left
    /// when the target language is.
    /// </summary>
    internal class TableWriterService
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly TableWriterContext _tableWriterContext;

        public TableWriterService(EntityScopeContext entityScopeContext, PowerPointWriterContext powerPointWriterContext, TableWriterContext tableWriterContext)
        {
            _entityScopeContext = entityScopeContext;
            _powerPointWriterContext = powerPointWriterContext;
            _tableWriterContext = tableWriterContext;
        }

        /// <summary>
        /// Reads the hidden flag of a graphic frame's non-visual properties; the table the frame
        /// holds comes after them.
        /// </summary>
        public void UpdateHiddenTable(Entity nonVisualDrawingPropertiesEntity)
        {
            if (!_entityScopeContext.IsInScope("graphicFrame", "nvGraphicFramePr"))
            {
                return;
            }

            var hidden = nonVisualDrawingPropertiesEntity.GetAttributeByLocalName("hidden").Value;
            _tableWriterContext.IsHiddenTable = hidden == "1" || hidden == "true";
        }

        public void UpdateTableProperties(Entity tablePropertiesEntity)
        {
            _tableWriterContext.TablePropertiesEntityExists = true;
            if (!_tableWriterContext.IsHiddenTable && LanguageCulture.IsBidiLanguage(_powerPointWriterContext.TargetLanguage))
            {
                tablePropertiesEntity.AddOrSetNumericBooleanAttribute("rtl", true);
            }
        }
    }
}
