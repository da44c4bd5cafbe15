/*
 * Event payload with settable source and target language lists; the source side is a list too, not
 * a single language.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events
{
    public class ProjectLanguagesChangedEvent
    {
        public List<Language> SourceLanguage { get; set; }

        public List<Language> TargetLanguages { get; set; }
    }
}
