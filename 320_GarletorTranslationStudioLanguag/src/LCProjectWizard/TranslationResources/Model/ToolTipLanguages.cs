/*
 * Holds a list of languages for display, exposing at most three of them plus a "+N" text for the
 * rest. Languages adds a source language and a settable target list on top of this.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.BestMatchService.Common.Domain;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model
{
    public class Languages : ToolTipLanguages
    {
        public Language SourceLanguage { get; set; }

        public List<Language> TargetLanguages 
        {
            // Returns a new list on each read, so adding to the result does not change the stored
            // languages.
            get => _allLanguages.ToList();
            set => SetLanguagesCollections(value);
        }
    }

    public class ToolTipLanguages
    {
        protected const int MaxDisplayableLanguages = 3;
        /// <summary>
        /// Five languages yield "+2"; three or fewer yield an empty string.
        /// </summary>
        public string ToolTipText => _allLanguages.Count() > MaxDisplayableLanguages ? $"+{_allLanguages.Count() - MaxDisplayableLanguages}" : string.Empty;
        public ICollection<Language> DisplayedLanguagesCollection => _allLanguages.Take(MaxDisplayableLanguages).ToList();
        public ICollection<Language> AllLanguagesCollection => _allLanguages;

        protected ICollection<Language> _allLanguages = new Collection<Language>();

        public void SetLanguagesCollections(List<Language> resourceLanguages)
        {
            // Null input leaves an empty collection rather than null; otherwise the given list
            // itself is stored, not a copy.
            _allLanguages = new Collection<Language>();

            if (resourceLanguages == null)
            {
                return;
            }

            _allLanguages = resourceLanguages;
        }
    }
}
