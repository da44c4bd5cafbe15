/*
 * While track changes are applied before opening, switches complex field parsing to a reduced
 * configuration inside deleted content. It switches back when that content ends.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Context;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Services;
	using DispatchConfiguration.Field;
	using Extensions;

	internal class DeletedContentConfigurationSwitchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly SwitchDispatchConfigurationService _switchDispatchConfigurationService;

		public DeletedContentConfigurationSwitchRoute(DocxParserContext docxParserContext, SwitchDispatchConfigurationService switchDispatchConfigurationService)
		{
			_docxParserContext = docxParserContext;
			_switchDispatchConfigurationService = switchDispatchConfigurationService;
		}

		public bool CanHandle(Entity entity)
		{
			// Both conditions must hold. Deleted content is left alone when the
			// ApplyTrackChangesBeforeOpening setting is off.
			return entity.IsDeletedContent() && _docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				// At the start tag, either the basic or the complete configuration is swapped for
				// the reduced one.
				_switchDispatchConfigurationService.From<ComplexFieldBasicConfiguration>()
					.To<ComplexFieldReducedConfiguration>()
					.From<ComplexFieldCompleteConfiguration>()
					.To<ComplexFieldReducedConfiguration>();
				// The early return keeps a start tag from also reaching the end-tag branch.
				// Entities that are neither start nor end tags change nothing.
				return;
			}

			if (entity.IsEndTag())
			{
				// At the end tag, the reduced configuration is replaced by the configuration that
				// ComplexFieldConfigurationFactory reports as current.
				_switchDispatchConfigurationService.From<ComplexFieldReducedConfiguration>()
					.ToCurrent<ComplexFieldConfigurationFactory>();
			}
		}
	}
}
