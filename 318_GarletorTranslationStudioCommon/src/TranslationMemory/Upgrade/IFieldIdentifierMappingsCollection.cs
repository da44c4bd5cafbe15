namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	using System.Collections.Generic;

	using LanguagePlatform.TranslationMemory;

	/// <summary>
	/// Defines field identifier mappings collection.
	/// </summary>
	/// <remarks>
	/// A <see cref="IFieldIdentifierMappings"/> instance contains the setups target field identifier mappings.
	/// Since a target file based TM setup can have multiple associated source legacy translation memories, 
	/// this interface acts as a container for all field identifier mappings for all translation memories.
	/// </remarks>
	public interface IFieldIdentifierMappingsCollection : ICollection<IFieldIdentifierMappings>
	{
		/// <summary>
		/// Looks up the dictionary belonging to the given legacy memory within this collection.
		/// </summary>
		IDictionary<FieldIdentifier, FieldIdentifier> GetFieldIdentifierMappings(ITmxLegacyTranslationMemory translationMemory);
	}
}
