using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	/// <summary>
	/// Builds equation placeholder tags and attaches the raw markup of the equation.
	/// </summary>
	internal class EquationService
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly EquationContext _equationContext;

		public EquationService(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService, EquationContext equationContext)
		{
			_docxParserContext = docxParserContext;
			_garletorFrameworkService = garletorFrameworkService;
			_equationContext = equationContext;
		}

		public virtual IPlaceholderTag BuildPlaceholderTag(string entityName = null)
		{
			var tag = _garletorFrameworkService.CreatePlaceholder("<equation/>");
			tag.TagProperties.DisplayText = "equation";
			var entitiesString = GetEntitiesStringInOfficeMathParagraph(entityName);
			if (!string.IsNullOrEmpty(entitiesString))
			{
				tag.TagProperties.SetMetaData("MathEquation", entitiesString);
			}

			// The placeholder of the expression being read stands in the paragraph where it
			// starts.
			_equationContext.EquationPlaceholder = tag;
			_docxParserContext.AddElementInCurrentContainer(tag);
			return tag;
		}

		/// <summary>
		/// Keeps the markup of the whole expression (from its start tag, read up to now) on the
		/// placeholder, which the writer writes back.
		/// </summary>
		public virtual void SetEquationContentMetadata(string entityName, IPlaceholderTag placeholder)
		{
			var entitiesString = GetEntitiesStringInOfficeMathParagraph(entityName);
			if (placeholder != null && !string.IsNullOrEmpty(entitiesString))
			{
				placeholder.TagProperties.SetMetaData("MathEquation", entitiesString);
			}
		}

		private string GetEntitiesStringInOfficeMathParagraph(string entityName)
		{
			// The first start tag with the given name is used. A null or unmatched name gives an
			// empty string, so no MathEquation metadata is set.
			var startOfficeMathTag = _docxParserContext.Entities.FirstOrDefault(e => e.Name == entityName && e.EntityType == EntityType.StartTag);
			if (startOfficeMathTag == null)
			{
				return string.Empty;
			}

			var index = _docxParserContext.Entities.IndexOf(startOfficeMathTag);
			var officeMathTagContentBuilder = new StringBuilder();
			// Takes every entity from the start tag to the end of the list, not only up to the
			// matching end tag.
			for (var i = index; i < _docxParserContext.Entities.Count; i++)
			{
				officeMathTagContentBuilder.Append(_docxParserContext.Entities[i].ToTagContent());
			}

			return officeMathTagContentBuilder.ToString();
		}
	}
}
