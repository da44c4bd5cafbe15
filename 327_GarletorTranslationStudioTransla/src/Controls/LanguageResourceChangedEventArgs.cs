/*
 * Immutable event data pairing a language resource type with a language resource bundle; both
 * values are fixed when the object is constructed and exposed only through read-only properties.
 */
using System;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    public class LanguageResourceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly and assigned only in the constructor, so handlers all see the same values for
        /// the life of the event.
        /// </summary>
        private readonly LanguageResourceType _languageResourceType;
        private readonly LanguageResourceBundle _languageResourceBundle;

        /// <summary>
        /// No null check is made; each property returns exactly what was passed here.
        /// </summary>
        public LanguageResourceChangedEventArgs(LanguageResourceType languageResourceType,
                                                LanguageResourceBundle languageResourceBundle)
        {
            _languageResourceType = languageResourceType;
            _languageResourceBundle = languageResourceBundle;
        }

        public LanguageResourceType LanguageResourceType
        {
            get { return _languageResourceType; }
        }

        public LanguageResourceBundle LanguageResourceBundle
        {
            get { return _languageResourceBundle; }
        }
    }
}
