using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	/// <summary>
	/// Routes a table caption to the alternative-text extractor, but only while
	/// alternative text is set to be translatable.
	/// </summary>
	internal class TableCaptionRoute : IRoute<Entity>
	{
		private readonly TableAlternativeTextParserService _tableAlternativeTextParserService;
		private readonly TextVisibilityService _styleService;

		public TableCaptionRoute(TableAlternativeTextParserService tableAlternativeTextParserService, TextVisibilityService styleService)
		{
			_tableAlternativeTextParserService = tableAlternativeTextParserService;
			_styleService = styleService;
		}

		public bool CanHandle(Entity entity)
		{
			// The caption is a self-closing element holding its text in its value attribute, so only that form passes.
			return entity.Name == Constants.w_tblCaption
					&& entity.EntityType == EntityType.EmptyTag
					&& _styleService.IsAlternativeTextTranslatable();
		}

		public void Handle(Entity entity)
		{
			_tableAlternativeTextParserService.ExtractTableCaption(entity);
		}
	}
}
