/*
 * Pairs a display Name with a list of CurrencySymbolPosition values.
 */
using Garletor.LanguagePlatform.Core.Tokenization;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class Position
    {
        public string Name { get; set; }

        public List<CurrencySymbolPosition> Value;
    }
}
