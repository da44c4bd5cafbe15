/*
 * Three immutable event-data classes for language changes. One carries the old and new language,
 * one a language direction, and one a language direction with its previous language. All values
 * are set in the constructors and exposed through get-only properties.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    public class LanguageChangeEventArgs : EventArgs
    {
        public LanguageChangeEventArgs(Language oldLanguage, Language newLanguage)
        {
            OldLanguage = oldLanguage;
            NewLanguage = newLanguage;
        }

        public Language OldLanguage { get; }
        public Language NewLanguage { get; }
    }

    public class LanguageDirectionEventArgs : EventArgs
    {
        public LanguageDirectionEventArgs(ILanguageDirection languageDirection)
        {
            LanguageDirection = languageDirection;
        }

        public ILanguageDirection LanguageDirection { get; }
    }

    public class LanguageDirectionChangeEventArgs : EventArgs
    {
        public LanguageDirectionChangeEventArgs(ILanguageDirection languageDirection,
            Language oldLanguage)
        {
            LanguageDirection = languageDirection;
            OldLanguage = oldLanguage;
        }

        public ILanguageDirection LanguageDirection { get; }
        public Language OldLanguage { get; }
    }
}
