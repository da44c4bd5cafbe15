using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the input batch for a translation memory creator.
    /// </summary>
    public interface IInputLanguageDirectionDataCollection : ICollection<IInputLanguageDirectionData>
    {
        /// <summary>
        /// Adds the specified legacy language direction to a specific translation memory.
        /// </summary>
        /// <param name="translationMemory">The input translation memory.</param>
        /// <param name="languageDirectionData">The language direction data.</param>
        /// <returns>The input language direction data.</returns>
        IInputLanguageDirectionData Add(IInputTranslationMemory translationMemory, ILegacyLanguageDirectionData languageDirectionData);

        /// <summary>
        /// Moves the language direction at the specified index to a new index.
        /// </summary>
        /// <param name="fromIndex">The zero-based index of the language direction to be moved.</param>
        /// <param name="toIndex">The new zero-based index for the language direction.</param>
        void Move(int fromIndex, int toIndex);

        /// <summary>
        /// Returns the <see cref="IInputLanguageDirectionData"/> instance at the specified index.
        /// </summary>
        /// <param name="index">The index to get.</param>
        /// <returns>The <see cref="IInputLanguageDirectionData"/> instance.</returns>
        IInputLanguageDirectionData this[int index]
        {
            // Indexes follow the current order, which Move can change, so an index read before a
            // Move may refer to a different direction afterwards.
            get;
        }
    }
}
