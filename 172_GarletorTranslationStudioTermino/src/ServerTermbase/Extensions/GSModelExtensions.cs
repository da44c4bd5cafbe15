/*
 * Copies terminology definitions from the SDK's model types into the matching
 * RestTerminologyModels types, one converter per type, assigning each property to its same-named
 * counterpart. ConvertTermbaseDefinition is the entry point and runs the attribute, entry class,
 * catalog object and language converters over its collections. Filters, layouts, input models, and
 * import and export definitions all go through ConvertCatalogObject. Each new object is built in a
 * single object initializer.
 */
using System.Linq;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Extensions
{
	internal static class GSModelExtensions
	{
		public static RestTerminologyModels.TermbaseDefinition ConvertTermbaseDefinition(this GARLETOR.ApiClientSDK.GS.Models.Terminology.TermbaseDefinition termbaseDefinition)
		{
			// Each collection uses ?. so a null source collection stays null instead of throwing,
			// while a present one becomes an array; a null termbaseDefinition itself still throws
			// NullReferenceException.
			var tb = new RestTerminologyModels.TermbaseDefinition()
			{
				Attributes = termbaseDefinition.Attributes?.Select(a => a.ConvertAttribute()).ToArray(),
				Copyright = termbaseDefinition.Copyright,
				CreationDate = termbaseDefinition.CreationDate,
				Description = termbaseDefinition.Description,
				NumberOfConcepts = termbaseDefinition.NumberOfConcepts,
				EntryClasses = termbaseDefinition.EntryClasses?.Select(e => e.ConvertEntryClass()).ToArray(),
				ExportDefinitions = termbaseDefinition.ExportDefinitions?.Select(ed => ed.ConvertCatalogObject()).ToArray(),
				Filters = termbaseDefinition.Filters?.Select(f => f.ConvertCatalogObject()).ToArray(),
				Id = termbaseDefinition.Id,
				ImportDefinitions = termbaseDefinition.ImportDefinitions?.Select(i => i.ConvertCatalogObject()).ToArray(),
				InputModels = termbaseDefinition.InputModels?.Select(im => im.ConvertCatalogObject()).ToArray(),
				Languages = termbaseDefinition.Languages?.Select(l => l.ConvertLanguage()).ToArray(),
				Layouts = termbaseDefinition.Layouts?.Select(l => l.ConvertCatalogObject()).ToArray(),
				Name = termbaseDefinition.Name
			};
			return tb;
		}

		public static RestTerminologyModels.Attribute ConvertAttribute(this GARLETOR.ApiClientSDK.GS.Models.Terminology.Attribute attribute)
		{
			var attr = new RestTerminologyModels.Attribute
			{
				AllowCustomValue = attribute.AllowCustomValue,
				AllowMultipleValues = attribute.AllowMultipleValues,
				DataType = attribute.DataType,
				Description = attribute.Description,
				Id = attribute.Id,
				Mandatory = attribute.Mandatory,
				Name = attribute.Name,
				PickListValues = attribute.PickListValues,
				TermEntry = attribute.TermEntry,
				Type = attribute.Type
			};
			return attr;
		}

		public static RestTerminologyModels.EntryClass ConvertEntryClass(this GARLETOR.ApiClientSDK.GS.Models.Terminology.EntryClass entryClass)
		{
			var eClass = new RestTerminologyModels.EntryClass
			{
				CanRead = entryClass.CanRead,
				CanWrite = entryClass.CanWrite,
				Id = ((GARLETOR.ApiClientSDK.GS.Models.Terminology.EntryClassBase)entryClass).Id,
				IsDefault = entryClass.IsDefault,
				Name = entryClass.Name
			};
			return eClass;
		}

		public static RestTerminologyModels.CatalogObject ConvertCatalogObject(this GARLETOR.ApiClientSDK.GS.Models.Terminology.CatalogObject catalogObject)
		{
			var cObj = new RestTerminologyModels.CatalogObject()
			{
				Description = catalogObject.Description,
				Id = catalogObject.Id,
				IsReadWrite = catalogObject.IsReadWrite,
				IsSystem = catalogObject.IsSystem,
				Name = catalogObject.Name
			};
			return cObj;
		}

		/// <summary>
		/// Copies only the name and the entry and term counts of a language index.
		/// </summary>
		public static RestTerminologyModels.LanguageIndex ConvertLanguageIndexes(this GARLETOR.ApiClientSDK.GS.Models.Terminology.LanguageIndex languageIndex)
		{
			var lIndex = new RestTerminologyModels.LanguageIndex
			{
				EntryCount = languageIndex.EntryCount,
				Name = languageIndex.Name,
				TermCount = languageIndex.TermCount
			};
			return lIndex;
		}

		public static RestTerminologyModels.Language ConvertLanguage(this GARLETOR.ApiClientSDK.GS.Models.Terminology.Language language)
		{
			// Besides code, id and name, the Bidi and TargetOnly flags, the read, write and remove
			// permissions, and the term and entry counts carry over.
			var lng = new RestTerminologyModels.Language
			{
				Code = language.Code,
				Id = language.Id,
				Name = language.Name,
				TargetOnly = language.TargetOnly,
				Bidi = language.Bidi,
				CanRead = language.CanRead,
				CanWrite = language.CanWrite,
				CanRemove = language.CanRemove,
				TermCount = language.TermCount,
				EntryCount = language.EntryCount
			};
			return lng;
		}
	}
}
