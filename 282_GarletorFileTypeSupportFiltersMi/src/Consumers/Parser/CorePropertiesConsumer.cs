/*
 * Turns a core document property entity into one or more standalone paragraph units for
 * translation. Consume first marks the entity as handled. It then splits the author property on
 * semicolons so that each author becomes its own unit. For each value it converts entities, wraps
 * the text, and tags the unit with metadata derived from the property's prefixed name. Finally it
 * attaches the first parsed context information and sends the unit straight to output rather than
 * queueing it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class CorePropertiesConsumer
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly EntityConversionService _entityConversionService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInformationParserContext _contextInformationParserContext;

        public CorePropertiesConsumer(DocxParserProcessingContext docxParserContext, GarletorFrameworkService garletorFrameworkService, EntityConversionService entityConversionService, ParagraphUnitOutputService paragraphUnitOutputService, ContextInformationParserContext contextInformationParserContext)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _entityConversionService = entityConversionService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _contextInformationParserContext = contextInformationParserContext;
        }

        public virtual void Consume(Entity entity, string corePropertyType)
        {
            _docxParserContext.SetEntityHandled();
            IEnumerable<string> values = GetAllValuesFromEntity(entity, corePropertyType);
            foreach (string value in values)
            {
                // Each value gets a separate paragraph unit, so two authors produce two units with
                // identical metadata.
                CreateParagraphUnitWithDocPropertyText(value, corePropertyType);
            }
        }

        private void CreateParagraphUnitWithDocPropertyText(string text, string corePropertyType)
        {
            var paragraphUnit = CreateDocumentPropertyParagraphUnit(corePropertyType);
            // Entity conversion runs before the framework text is created, so the source segment
            // holds the converted form of the raw value.
            var trasformedText = _entityConversionService.ForwardEntityConversion(text);
            var drarovexText = _garletorFrameworkService.CreateText(trasformedText);
            paragraphUnit.Source.Add(drarovexText);
            var contexts = _contextInformationParserContext.ContextInformations;
            // Only the first context information is attached. If there is none, FirstOrDefault
            // adds null to the contexts.
            paragraphUnit.Properties.Contexts.Contexts.Add(contexts.FirstOrDefault());
            _paragraphUnitOutputService.DirectOutput(paragraphUnit);
        }

        private Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit CreateDocumentPropertyParagraphUnit(string corePropertyType)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            // Example: "dc:title" splits into "dc" and "title", which gives the Dublin Core
            // namespace and the type "title".
            List<string> splittedCoreProperyBetweenColon = SplitCoreProperty(corePropertyType);
            paragraphUnit.SetDefaultContextMetadata("core", "docProps\\core.xml");
            paragraphUnit.SetDefaultContextMetadata("CorePropertyFullTag", corePropertyType);
            paragraphUnit.SetDefaultContextMetadata("CorePropertyNamespace", GetNamespace(splittedCoreProperyBetweenColon));
            paragraphUnit.SetDefaultContextMetadata("CorePropertyType", GetPropertyType(splittedCoreProperyBetweenColon));
            return paragraphUnit;
        }

        private static string GetNamespace(IEnumerable<string> corePropertyValues)
        {
            switch (corePropertyValues.First())
            {
                case "cp":
                    return "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";
                case "dc":
                    return "http://purl.org/dc/elements/1.1/";
            }
            // Any other prefix gets an empty namespace. A name with no colon is a single part, so
            // that part serves both as the prefix checked here and as the type.
            return string.Empty;
        }

        private static string GetPropertyType(IEnumerable<string> corePropertyValues)
        {
            // The last segment is the local name. For a name with no colon, the whole name is
            // returned.
            return corePropertyValues.Last();
        }

        private static List<string> SplitCoreProperty(string coreProperyType)
        {
            return coreProperyType.Split(new[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private static IEnumerable<string> GetAllValuesFromEntity(Entity entity, string corePropertyType)
        {
            // Only dc:creator is split. For example, "A;B;;C" yields three units, A, B and C,
            // because empty entries are dropped. Other properties keep their value whole even if
            // it contains semicolons.
            return IsAuthor(corePropertyType) ? entity.Value.Split(new[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries) : new[] { entity.Value };
        }

        private static bool IsAuthor(string corePropertyType)
        {
            return corePropertyType == "dc:creator";
        }
    }
}
