/*
 * Attaches a document-property context to a paragraph unit, so the property's meaning stays with
 * its text. The injected framework service creates the context with a fixed type string. Its
 * description comes from localized resource strings, looked up by property name. The finished
 * context is appended to the unit's context list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DocumentProperties
{
    internal class DocumentPropertyContextInfoService
    {
        private const string DocumentPropertyContextType = "garletor:document-property";

        /// <summary>
        /// Lookups use the default case-sensitive comparer, so keys match only with this exact
        /// casing: lowercase core names and capitalised extended names. A differently cased name
        /// gets no description from this table.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> DocumentPropertyDescription
            = new Dictionary<string, string>
              {
                  {"title", CommonStrings.TitleDocPropertyDescription},
                  {"subject", CommonStrings.SubjectDocPropertyDescription},
                  {"creator", CommonStrings.CreatorDocPropertyDescription},
                  {"category", CommonStrings.CategoryDocPropertyDescription},
                  {"keywords", CommonStrings.KeywordsDocPropertyDescription},
                  {"description", CommonStrings.DescriptionDocPropertyDescription},
                  {"contentStatus", CommonStrings.ContentStatusPropertyDescription},
                  {"Manager", CommonStrings.ManagerDocPropertyDescription},
                  {"Company", CommonStrings.CompanyDocPropertyDescription},
                  {"HyperlinkBase", CommonStrings.HyperlinkBaseDocPropertyDescription}
              };

        private readonly GarletorFrameworkService _garletorFrameworkService;

        public DocumentPropertyContextInfoService(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual void SetContextInfoForProperty(Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit paragraphUnit, string propertyName)
        {
            // Every call creates and adds a new context, so calling twice for one unit leaves two
            // entries.
            var contextInfo = _garletorFrameworkService.CreateContextInfo(DocumentPropertyContextType);
            var description = GetPropertyDescription(propertyName);
            contextInfo.Description = description;
            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
        }

        private static string GetPropertyDescription(string propertyName)
        {
            // An unknown name such as "Author" falls back to the name itself as the description,
            // so a context is still added with a readable label.
            if (!DocumentPropertyDescription.TryGetValue(propertyName, out var description))
            {
                return propertyName;
            }

            return description;
        }
    }
}
