using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Pairs a language with the folder index used for its files; the index is a string, not a
    /// number.
    /// </summary>
    public interface ILanguageIndexMapping
    {
        /// <summary>
        /// Gets language for this mapping.
        /// </summary>
        Language Language { get; }

        /// <summary>
        /// Gets the folder index corresponding to this language.
        /// </summary>
        string Index { get; }
    }
}
