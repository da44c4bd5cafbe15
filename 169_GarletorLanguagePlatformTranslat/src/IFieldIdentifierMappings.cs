using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a mapping between a translation memory input and the corresponding output
    /// of its custom metadata fields.
    /// </summary>
    public interface IFieldIdentifierMappings
    {
        /// <summary>
        /// Gets the translation memory input.
        /// </summary>
        IInputTranslationMemory TranslationMemory
        {
            // The input whose custom fields are the keys of FieldIdentifierMappings.
            get;
        }

        /// <summary>
        /// Gets a dictionary containing custom metadata field mappings as key pairs consisting of input field identifier
        /// and output field identifier.
        /// </summary>
        IDictionary<FieldIdentifier, FieldIdentifier> FieldIdentifierMappings
        {
            // Keys are input field identifiers and values are output identifiers, so each input
            // field maps to one output field, while two inputs may share an output.
            get;
        }
    }
}
