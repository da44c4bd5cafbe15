/*
 * Dictionary of field identifier to field identifier mappings for one legacy TMX translation
 * memory.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	using System.Collections.Generic;

	using LanguagePlatform.TranslationMemory;

	public interface IFieldIdentifierMappings
	{
		ITmxLegacyTranslationMemory TranslationMemory { get; }
		IDictionary<FieldIdentifier, FieldIdentifier> FieldIdentifierMappings { get; }
	}
}
