using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the collection of field identifier mappings associated with an output translation memory.
    /// </summary>
    public interface IFieldIdentifierMappingsCollection : ICollection<IFieldIdentifierMappings>
    {
        /// <summary>
        /// Gets the field identifier mappings associated with an input translation memory
        /// registered to this output translation memory.
        /// </summary>
        /// <param name="translationMemory">The translation memory for which to return the mappings.</param>
        /// <returns>An <see cref="IDictionary{TKey,TValue}"/> which contains the field identifier mappings.</returns>
        IDictionary<FieldIdentifier, FieldIdentifier> GetFieldIdentifierMappings(IInputTranslationMemory translationMemory);

        /// <summary>
        /// Gets the input field identifier mappings associated with the specified input translation memory.
        /// </summary>
        /// <param name="translationMemory">The translation memory for which to return the field identifier mappings.</param>
        /// <returns>The <see cref="IFieldIdentifierMappings"/> instance containing the mappings.</returns>
        IFieldIdentifierMappings GetInputFieldIdentifierMappings(IInputTranslationMemory translationMemory);
    }
}
