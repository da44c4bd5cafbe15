using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the collection of output TMs.
    /// </summary>
    public interface IOutputTranslationMemoryCollection : ICollection<IOutputTranslationMemory>
    {
        /// <summary>
        /// Adds an anonymous output translation memory. An anonymous translation memory
        /// is not associated with an input translation memory processed by the manager.
        /// </summary>
        IOutputTranslationMemory Add();

        /// <summary>
        /// Adds an output TM based on an input TM.
        /// </summary>
        /// <param name="autoPopulateOutputTranslationMemorySetup">Indicates whether the output TM should inherit
        /// the settings from the input TM.</param>
        IOutputTranslationMemory Add(IInputTranslationMemory inputTranslationMemory,
                                     bool autoPopulateOutputTranslationMemorySetup);

        /// <summary>
        /// Adds an output TM based on input TMs.
        /// </summary>
        /// <param name="autoPopulateOutputTranslationMemorySetup">Indicates whether the output TM should inherit
        /// the settings from the input TMs.</param>
        IOutputTranslationMemory Add(IEnumerable<IInputTranslationMemory> inputTranslationMemory,
                                     bool autoPopulateOutputTranslationMemorySetup);

        /// <summary>
        /// Gets the <see cref="IOutputTranslationMemory"/> instance at the specified index.
        /// </summary>
        IOutputTranslationMemory this[int index]
        {
            // Read-only indexer; outputs are created through one of the Add overloads, whether
            // anonymous, from one input or from several.
            get;
        }
    }
}
