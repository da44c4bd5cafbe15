/*
 * Applies the current simple-field dispatch configuration to the active routes for each entity.
 * Once an entity is the end or empty tag of a simple field, it removes the current field context
 * from the parser context.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Configuration
{
	using Context.Field;
	using Core.Infrastructure.MarkupReader;
	using Core.Services;
	using Extensions;
	using Routes.DispatchConfiguration.Field;

	internal class SimpleFieldDispatchConfigurationService
	{
		private readonly SimpleFieldParserContext _simpleFieldParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly SimpleFieldConfigurationFactory _simpleFieldConfigurationFactory; 

		public SimpleFieldDispatchConfigurationService(SimpleFieldParserContext simpleFieldParserContext
			, ActiveDispatchRoutesService activeDispatchRoutesService
			, SimpleFieldConfigurationFactory simpleFieldConfigurationFactory)
		{
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_simpleFieldConfigurationFactory = simpleFieldConfigurationFactory;
			_simpleFieldParserContext = simpleFieldParserContext;
		}

		public virtual void ProcessSimpleFieldDispatchConfiguration(Entity entity)
		{
			// Routes are processed before the reset, so the field context is still in place while
			// Process runs for the closing entity.
			_activeDispatchRoutesService.Process(entity.EntityType, _simpleFieldConfigurationFactory.Current);
			ResetFieldProperties(entity);
		}

		private void ResetFieldProperties(Entity entity)
		{
			// Any other entity, such as an opening tag, leaves the current field context
			// untouched.
			if (!entity.IsEndOrEmptyTagSimpleField())
				return;

			_simpleFieldParserContext.RemoveCurrentFieldContext();
		}
	}
}
