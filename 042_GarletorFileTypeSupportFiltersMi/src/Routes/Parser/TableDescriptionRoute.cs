using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	/// <summary>
	/// Routes a table description to the alternative-text extractor, but only while
	/// alternative text is translatable.
	/// </summary>
	internal class TableDescriptionRoute : IRoute<Entity>
	{
		private readonly TableAlternativeTextParserService _tableAlternativeTextParserService;
		private readonly TextVisibilityService _styleService;

		public TableDescriptionRoute(TableAlternativeTextParserService tableAlternativeTextParserService, TextVisibilityService styleService)
		{
			_tableAlternativeTextParserService = tableAlternativeTextParserService;
			_styleService = styleService;
		}

		public bool CanHandle(Entity entity)
		{
			// The description is a self-closing element holding its text in its value attribute, so only that form passes.
			return entity.Name == Constants.w_tblDescription
					&& entity.EntityType == EntityType.EmptyTag 
					&& _styleService.IsAlternativeTextTranslatable();
		}

		public void Handle(Entity entity)
		{
			_tableAlternativeTextParserService.ExtractTableDescription(entity);
		}
	}
}
