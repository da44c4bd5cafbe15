using System.Xml;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents cached named filters for a translation memory
    /// </summary>
    public interface ITranslationMemoryNamedFilters
    {
        /// <summary>
        /// Gets <see cref="TranslationMemoryNamedFilterInfoCollection"/> of named filters cached for a translation memory
        /// </summary>
        /// <param name="languageDirection">the language direction for which to return named filters</param>
        TranslationMemoryNamedFilterInfoCollection this[LanguagePair languageDirection] { get; }

        /// <summary>
        /// Adds a filter
        /// </summary>
        /// <param name="name">the name</param>
        /// <param name="language">the language</param>
        /// <param name="expression">the filter expression</param>
        /// <returns>The added named filter</returns>
        ITranslationMemoryNamedFilterInfo Add(string name, LanguagePair language, string expression);

        /// <summary>
        /// Removes a named filter
        /// </summary>
        /// <param name="toRemove">the named filter to remove</param>
        /// <returns>True if the named filter was removed</returns>
        bool Remove(ITranslationMemoryNamedFilterInfo toRemove);

        /// <summary>
        /// Removes all named filters
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes all named filters for the specified language direction
        /// </summary>
        void Clear(LanguagePair languageDirection);

        /// <summary>
        /// Serializes named filters
        /// </summary>
        /// <param name="xmlWriter">the xml writer</param>
        void Serialize(XmlWriter xmlWriter);

        /// <summary>
        /// Deserializes named filters
        /// </summary>
        /// <param name="xmlElement">the xml element</param>
        void Deserialize(XmlElement xmlElement);
    }
}
