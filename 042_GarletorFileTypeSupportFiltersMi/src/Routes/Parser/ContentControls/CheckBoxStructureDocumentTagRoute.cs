/*
 * Marks the content control being parsed as a check box when a w14:checked element is met. Any
 * start or empty w14:checked tag sets the context type to CheckBox, and end tags are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
	internal class CheckBoxStructureDocumentTagRoute : IRoute<Entity>
	{
		private readonly ContentControlParserContext _contentControlParserContext;

		public CheckBoxStructureDocumentTagRoute(ContentControlParserContext contentControlParserContext)
		{
			_contentControlParserContext = contentControlParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w14:checked" && entity.EntityType != EntityType.EndTag;
		}

		public void Handle(Entity entity)
		{
			_contentControlParserContext.Type = "CheckBox";
		}
	}
}
