/*
 * Tags a paragraph unit holding a document property value with a context that says which property
 * it is. A context info of a fixed context type is created through the framework service, and a
 * readable description is looked up from the property name and set on it. The context is then
 * appended to the paragraph unit's context list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Visio.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
	internal class DocumentPropertyContextInfoService
	{
		private const string DocumentPropertyContextType = "garletor:document-property";

		private readonly GarletorFrameworkService _garletorFrameworkService;

		public DocumentPropertyContextInfoService(GarletorFrameworkService garletorFrameworkService)
		{
			_garletorFrameworkService = garletorFrameworkService;
		}

		/// <summary>
		/// Appends a context rather than replacing existing ones, so calling it twice for one unit
		/// adds two contexts. The method is virtual, so a subclass can replace the tagging.
		/// </summary>
		public virtual void SetContextInfoForProperty(IParagraphUnit paragraphUnit, string propertyName)
		{
			var documentPropertyContextInfo = _garletorFrameworkService.CreateContextInfo(DocumentPropertyContextType);
			var description = GetPropertyDescription(propertyName);
			documentPropertyContextInfo.Description = description;
			paragraphUnit.Properties.Contexts.Contexts.Add(documentPropertyContextInfo);
		}

		/// <summary>
		/// Keys are compared with the default case-sensitive string comparer, so "title" does not
		/// match "Title". The "Comments" key maps to the description-property text.
		/// </summary>
		private static readonly IReadOnlyDictionary<string, string> DocumentPropertyDescription = new Dictionary<string, string>
		{
			{"Title", CommonStrings.TitleDocPropertyDescription},
			{"Subject", CommonStrings.SubjectDocPropertyDescription},
			{"Creator", CommonStrings.CreatorDocPropertyDescription},
			{"Category", CommonStrings.CategoryDocPropertyDescription},
			{"Keywords", CommonStrings.KeywordsDocPropertyDescription},
			{"Comments", CommonStrings.DescriptionDocPropertyDescription},
			{"Manager", CommonStrings.ManagerDocPropertyDescription},
			{"Company", CommonStrings.CompanyDocPropertyDescription},
			{"HyperlinkBase", CommonStrings.HyperlinkBaseDocPropertyDescription}
		};

		/// <summary>
		/// Falls back to the raw property name when it is not in the table. For example, "Author"
		/// yields "Author", while "Title" yields its resource text. A null name makes TryGetValue
		/// throw an ArgumentNullException.
		/// </summary>
		private static string GetPropertyDescription(string propertyName)
		{
			return DocumentPropertyDescription.TryGetValue(propertyName, out var documentPropertyDescription)
				? documentPropertyDescription
				: propertyName;
		}
	}
}
