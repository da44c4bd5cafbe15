/*
 * Updates the table's non-translatable-run flag whenever a paragraph-properties element that is
 * not a start tag appears inside an open table. The new value is whatever the visibility service
 * reports for the current paragraph.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableParagraphPropertiesEndRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;
		private readonly TextVisibilityService _textVisibilityService;

		public TableParagraphPropertiesEndRoute(TableParserContext tableParserContext, TextVisibilityService textVisibilityService)
		{
			_tableParserContext = tableParserContext;
			_textVisibilityService = textVisibilityService;
		}

		public bool CanHandle(Entity entity)
		{
			// Any form for which IsStartTag is false passes, end tags included.
			return entity.Name == Constants.w_pPr && !entity.IsStartTag();
		}

		public void Handle(Entity entity)
		{
			// With no table open the flag is left as it was, so only paragraphs inside tables
			// change it.
			if (!_tableParserContext.AllTablesAreClosed())
			{
				// The flag is overwritten each time, so a later paragraph can clear a value that
				// an earlier one set.
				_tableParserContext.IsNonTranslatableRun = _textVisibilityService.IsCurrentParagraphNonTranslatable();
			}
		}
	}
}
