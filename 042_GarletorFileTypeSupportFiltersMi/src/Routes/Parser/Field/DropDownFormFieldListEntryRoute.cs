/*
 * Passes each drop-down list entry element to the legacy form field extractor for translation
 * extraction.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Services.Field;

	/// <summary>
	/// Routes every w:ddList entity, start or end tag, into the drop-down form field dispatch
	/// configuration. The entity is marked as handled first.
	/// </summary>
	internal class DropDownFormFieldListEntryRoute : IRoute<Entity>
	{
		private readonly LegacyFormFieldExtractorService _legacyFormFieldExtractorService;

		public DropDownFormFieldListEntryRoute(LegacyFormFieldExtractorService legacyFormFieldExtractorService)
		{
			_legacyFormFieldExtractorService = legacyFormFieldExtractorService;
		}

		public bool CanHandle(Entity entity)
		{
			// Any entity named w:listEntry matches unless it is an end tag, so a start tag and its
			// matching close are not both extracted.
			return entity.Name == "w:listEntry" && !entity.IsEndTag();
		}

		public void Handle(Entity entity)
		{
			_legacyFormFieldExtractorService.ExtractListEntryForTranslation(entity);
		}
	}
}
