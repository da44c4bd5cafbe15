namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Context;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Services;
	using DispatchConfiguration.Field;

	internal class DropDownListFormFieldDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DropDownFormFieldDispatchConfiguration _dropDownFormFieldDispatchConfiguration;

		public DropDownListFormFieldDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DropDownFormFieldDispatchConfiguration dropDownFormFieldDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_dropDownFormFieldDispatchConfiguration = dropDownFormFieldDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:ddList";
		}

		public void Handle(Entity entity)
		{
			// The entity is marked as handled before the dispatch service runs.
			_context.SetEntityHandled();
			// The entity type is passed along so the dispatch service can tell the opening tag
			// from the closing one.
			_activeDispatch.Process(entity.EntityType, _dropDownFormFieldDispatchConfiguration);
		}
	}
}
