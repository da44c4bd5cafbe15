using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the collection of input translation memories from a legacy translation memory.
    /// </summary>
    public interface IInputTranslationMemoryCollection : ICollection<IInputTranslationMemory>
    {
        /// <summary>
        /// Adds a legacy translation memory to the collection of input translation memories.
        /// </summary>
        /// <param name="legacyTm">The legacy translation memory to be added to the collection.</param>
        /// <returns>The newly created input translation memory.</returns>
        IInputTranslationMemory Add(ILegacyTranslationMemory legacyTm);

        /// <summary>
        /// Returns the <see cref="IInputTranslationMemory"/> instance at the specified index.
        /// </summary>
        /// <param name="index">The element index.</param>
        IInputTranslationMemory this[int index]
        {
            // Read-only indexer; entries are added through Add, which wraps a legacy memory and
            // returns the new input, not through setting an index.
            get;
        }
    }
}
