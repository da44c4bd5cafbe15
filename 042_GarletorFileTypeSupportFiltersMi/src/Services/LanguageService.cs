/*
 * Answers questions about the source and target languages of an ILanguageProvider by handing each
 * one to LanguageCulture. Every call reads the provider's SourceLanguage or TargetLanguage again
 * rather than storing them, so results follow the provider's current values.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class LanguageService
    {
        private readonly ILanguageProvider _languageProvider;

        public LanguageService(ILanguageProvider languageProvider)
        {
            _languageProvider = languageProvider;
        }

        /// <summary>
        /// Both languages must pass; if the source fails, the &amp;&amp; stops before the target is
        /// checked.
        /// </summary>
        public bool LanguagesAreValid()
        {
            return LanguageCulture.IsValid(_languageProvider.SourceLanguage) &&
                   LanguageCulture.IsValid(_languageProvider.TargetLanguage);
        }

        /// <summary>
        /// Virtual, as is IsBidiSource, so an override also changes SourceIsLatin and
        /// SourceIsBidiAndTargetIsOther, which call through these members.
        /// </summary>
        public virtual bool IsSourceLangType(LanguageType type)
        {
            return LanguageCulture.IsLanguageOfType(_languageProvider.SourceLanguage, type);
        }

        public virtual bool IsBidiSource()
        {
            return LanguageCulture.IsLanguageOfType(_languageProvider.SourceLanguage, LanguageType.Bidi);
        }

        public bool IsTargetLangType(LanguageType type)
        {
            return LanguageCulture.IsLanguageOfType(_languageProvider.TargetLanguage, type);
        }

        public bool IsBidiTarget()
        {
            return LanguageCulture.IsLanguageOfType(_languageProvider.TargetLanguage, LanguageType.Bidi);
        }

        public bool SourceIsLatin()
        {
            return IsSourceLangType(LanguageType.Latin);
        }

        public bool TargetIsLatin()
        {
            return IsTargetLangType(LanguageType.Latin);
        }

        public LanguageType GetTargetLanguageType()
        {
            return LanguageCulture.GetLanguageType(_languageProvider.TargetLanguage);
        }

        public LanguageType GetSourceLanguageType()
        {
            return LanguageCulture.GetLanguageType(_languageProvider.SourceLanguage);
        }

        /// <summary>
        /// Compares the two languages in one LanguageCulture call instead of comparing the results
        /// of the two GetLanguageType methods.
        /// </summary>
        public bool SourceAndTargetHaveTheSameType()
        {
            return LanguageCulture.LanguagesHaveTheSameType(_languageProvider.SourceLanguage, _languageProvider.TargetLanguage);
        }

        /// <summary>
        /// A Bidi source with a Latin or EastAsian target returns true, while a Bidi source with a
        /// Bidi target, or a target of any other type, returns false.
        /// </summary>
        public bool SourceIsBidiAndTargetIsOther()
        {
            return IsBidiSource() && (IsTargetLangType(LanguageType.Latin) || IsTargetLangType(LanguageType.EastAsian));
        }
    }
}
