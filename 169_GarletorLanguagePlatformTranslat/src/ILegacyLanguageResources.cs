using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Segmentation;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the language resources of a legacy translation memory. These are initially
    /// stored in three .lwl files associated to a specific language: <tt>variables.lwl</tt>,
    /// <tt>ordinals.lwl</tt>, and <tt>abbreviations.lwl</tt>.
    /// </summary>
    public interface ILegacyLanguageResources
    {
        /// <summary>
        /// Gets the name of this language resources collection.
        /// </summary>
        string Name
        {
            // Read-only here; the three wordlists and segmentation rules travel together as one
            // per-language set, and LegacyLanguageResources is the settable form used to build
            // one.
            get;
        }

        /// <summary>
        /// Gets the variables wordlist.
        /// </summary>
        Wordlist Variables { get; }

        /// <summary>
        /// Gets the ordinal followers wordlist.
        /// </summary>
        Wordlist OrdinalFollowers { get; }

        /// <summary>
        /// Gets the abbreviations wordlist.
        /// </summary>
        Wordlist Abbreviations { get; }

        /// <summary>
        /// Gets the segmentation rules.
        /// </summary>
        SegmentationRules SegmentationRules { get; }
    }
}
