/*
 * Routes the w:styles root element into the style dispatch configuration. When the element closes,
 * the style context first links its styles into their inheritance relationships.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.FileRootEntity
{
	using Context;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Services;
	using DispatchConfiguration;

	internal class StylesFileRootDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly StyleDispatchConfiguration _styleDispatchConfiguration;
		private readonly StyleContext _styleContext;

		public StylesFileRootDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, StyleDispatchConfiguration styleDispatchConfiguration, StyleContext styleContext)
		{
			_docxParserContext = docxParserContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_styleDispatchConfiguration = styleDispatchConfiguration;
			_styleContext = styleContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:styles";
		}

		public void Handle(Entity entity)
		{
			// Inheritance is applied only at the closing tag, when every style inside the element
			// has been read. It runs before the dispatch service processes that end tag.
			if (entity.EntityType == EntityType.EndTag)
			{
				_styleContext.ApplyInheritanceRelationships();
			}

			// Both start and end tags are marked as handled. The entity type passed on lets the
			// dispatch service tell them apart.
			_docxParserContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _styleDispatchConfiguration);
		}
	}
}
