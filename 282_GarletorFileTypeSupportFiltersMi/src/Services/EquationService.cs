/*
 * Builds "<equation/>" placeholder tags for Office Math content. The first start-tag entity with
 * the given name is located in the parser context's entity list, and the tag content of every
 * entity from that point onward is attached as MathEquation metadata.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
	internal class EquationService
	{
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public EquationService(DocxParserProcessingContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
		{
			_docxParserContext = docxParserContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		public virtual IPlaceholderTag BuildPlaceholderTag(string entityName = null)
		{
			var tag = _garletorFrameworkService.CreatePlaceholder("<equation/>");
			tag.TagProperties.DisplayText = "equation";
			// When no matching start tag exists, the string is empty and the tag is returned
			// without MathEquation metadata.
			var entitiesString = GetEntitiesStringInOfficeMathParagraph(entityName);
			if (!string.IsNullOrEmpty(entitiesString))
			{
				tag.TagProperties.SetMetaData("MathEquation", entitiesString);
			}

			return tag;
		}

		private string GetEntitiesStringInOfficeMathParagraph(string entityName)
		{
			// With the default null entityName, only an entity whose Name is null can match. If
			// several start tags share the name, the first one is used.
			var startOfficeMathTag = _docxParserContext.Entities.FirstOrDefault(e => e.Name == entityName && e.EntityType == EntityType.StartTag);
			if (startOfficeMathTag == null)
			{
				return string.Empty;
			}

			var index = _docxParserContext.Entities.IndexOf(startOfficeMathTag);
			var officeMathTagContentBuilder = new StringBuilder();
			// Every entity from the start tag to the end of the list is appended. With five
			// entities and the start tag at index 1, the tag content of entities 1 through 4 is
			// joined.
			for (var i = index; i < _docxParserContext.Entities.Count; i++)
			{
				officeMathTagContentBuilder.Append(_docxParserContext.Entities[i].ToTagContent());
			}

			return officeMathTagContentBuilder.ToString();
		}
	}
}
