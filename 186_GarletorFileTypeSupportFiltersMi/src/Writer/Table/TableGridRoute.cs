/*
 * Adds right-to-left table properties to DrawingML tables when the target language is
 * bidirectional. The route acts on the start tag of a tblGrid. In a DrawingML table, tblPr comes
 * before tblGrid, so if no properties element has been recorded by then, the route writes an empty
 * tblPr with rtl set. It relies on TableWriterContext for the hidden-table state and for the flag
 * saying that properties were already seen. It writes through the drawing text writer's markup
 * writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table
{
	internal class TableGridRoute : IRoute<Entity>
    {
        private readonly TableWriterContext _tableWriterContext;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;

        public TableGridRoute(TableWriterContext tableWriterContext, DrawingTextWriterContext drawingTextWriterContext, PowerPointWriterContext powerPointWriterContext)
        {
            _tableWriterContext = tableWriterContext;
	        _drawingTextWriterContext = drawingTextWriterContext;
	        _powerPointWriterContext = powerPointWriterContext;
        }

        /// <summary>
        /// Hidden tables and non-bidi targets are rejected, so nothing changes for left-to-right
        /// output.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tblGrid") || !entity.IsStartTag())
            {
                return false;
            }

            if (_tableWriterContext.IsHiddenTable)
            {
                return false;
            }

			if (!LanguageCulture.IsBidiLanguage(_powerPointWriterContext.TargetLanguage))
			{
				return false;
			}
			
	        return true;
        }

        public void Handle(Entity entity)
        {
			// Only writes tblPr when the table had none, so an existing properties element is not
			// duplicated.
			if (!_tableWriterContext.TablePropertiesEntityExists)
	        {
		        Entity tblPrEntity = BuildTblPprEmptyTagEntity();
		        _drawingTextWriterContext.MarkupWriter.Write(tblPrEntity.ToString());
	        }
	        // Cleared in every case, so the next table starts without a recorded properties
	        // element.
	        _tableWriterContext.TablePropertiesEntityExists = false;
        }

	    private Entity BuildTblPprEmptyTagEntity()
	    {
			// Uses the writer's current prefix for the DrawingML namespace, so the new element
			// matches the prefix the document already uses.
			string drawingNs = _drawingTextWriterContext.MarkupWriter.XmlNamespaceMap.GetPrefixForDrawingMLNamespace();
			return new EntityBuilder().EmptyTag("tblPr", drawingNs).AddNumericBooleanAttribute("rtl", true).Build();
	    }
    }
}
