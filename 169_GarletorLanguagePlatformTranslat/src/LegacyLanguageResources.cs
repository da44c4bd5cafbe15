/*
 * Holds the name, three wordlists and segmentation rules of a legacy translation memory as plain
 * auto-properties, with no validation, so each stays null until assigned.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Segmentation;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// The interface exposes only getters; this class adds public setters so callers can fill each
    /// resource after construction.
    /// </summary>
    public class LegacyLanguageResources : ILegacyLanguageResources
    {
        public string Name
        {
            get;
            set;
        }

        public Wordlist Variables
        {
            get;
            set;
        }

        public Wordlist OrdinalFollowers
        {
            get;
            set;
        }

        public Wordlist Abbreviations
        {
            get;
            set;
        }

        public SegmentationRules SegmentationRules
        {
            get;
            set;
        }
    }
}
