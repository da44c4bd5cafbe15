/*
 * Records where a table-properties end tag sits by storing its position in the table parser
 * context as both the start and the end marker.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TablePropertiesRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;

		public TablePropertiesRoute(TableParserContext tableParserContext)
		{
			_tableParserContext = tableParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != Constants.w_tblPr)
			{
				return false;
			}

			// Start tags and any other form that IsEndTag rejects are turned away.
			if (!entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Both markers get the end tag's position, so they hold the same value.
			_tableParserContext.TablePropertiesEntityStartAt = entity.Position;
			_tableParserContext.TablePropertiesEntityEndAt = entity.Position;
		}
	}
}
