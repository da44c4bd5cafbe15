/*
 * Routes every w:ffData entity, start or end tag, into the form field data dispatch configuration,
 * marking it as handled first.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Context;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Services;
	using DispatchConfiguration.Field;

	internal class FormFieldDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly FormFieldDataDispatchConfiguration _formFieldDataDispatchConfiguration;

		public FormFieldDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, FormFieldDataDispatchConfiguration formFieldDataDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_formFieldDataDispatchConfiguration = formFieldDataDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:ffData";
		}

		public void Handle(Entity entity)
		{
			// The entity is marked as handled before dispatch, the same pattern the drop-down list
			// route follows.
			_context.SetEntityHandled();
			// Passing the entity type lets the dispatch service distinguish opening from closing a
			// form field data block.
			_activeDispatch.Process(entity.EntityType, _formFieldDataDispatchConfiguration);
		}
	}
}
