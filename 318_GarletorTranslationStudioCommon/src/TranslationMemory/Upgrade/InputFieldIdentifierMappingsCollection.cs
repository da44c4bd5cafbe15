/*
 * Lists field identifier mappings per legacy TMX translation memory. A lookup returns the first
 * entry whose TranslationMemory is the same reference as the argument, or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	internal class InputFieldIdentifierMappingsCollection : System.Collections.ObjectModel.Collection<IFieldIdentifierMappings>, IFieldIdentifierMappingsCollection
	{
		public IDictionary<FieldIdentifier, FieldIdentifier> GetFieldIdentifierMappings(ITmxLegacyTranslationMemory translationMemory)
		{
			var mappings = this.FirstOrDefault(fm=>fm.TranslationMemory == translationMemory);
			return mappings == null ? null : mappings.FieldIdentifierMappings;
		}
	}
}
