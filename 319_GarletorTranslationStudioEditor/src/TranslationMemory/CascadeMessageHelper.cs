/*
 * Provides extension methods that turn a CascadeMessage into a display severity and a localized
 * text. The severity is Error only for TranslationProviderThrewException and Warning for every
 * other code. For the text, a format resource is chosen per code, with an unknown-code fallback,
 * and filled with the translation provider's name and the exception message. The upgrade format is
 * the one exception: it receives only the name.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Garletor.LanguagePlatform.TranslationMemoryApi;
    using System;

    public static class CascadeMessageHelper
    {
        /// <summary>
        /// For example, a message with code TranslationProviderIsReadOnly yields Warning, while one
        /// whose provider threw yields Error.
        /// </summary>
        public static ErrorLevel GetCascadeMessageErrorLevel(this CascadeMessage cascadeMessage)
        {
            switch (cascadeMessage.Code)
            {
                case CascadeMessageCode.TranslationProviderThrewException: return ErrorLevel.Error;
                default: return ErrorLevel.Warning;
            }
        }

        public static string GetCascadeMessageText(this CascadeMessage cascadeMessage)
        {
            // The provider name is read through Entry, TranslationProviderLanguageDirection and
            // TranslationProvider, so each link in that chain must be set.
            var translationProviderName = cascadeMessage.Entry.TranslationProviderLanguageDirection.TranslationProvider.Name;
            // When the message carries no exception, an empty string fills the second placeholder,
            // so the formatted text just has nothing there.
            var exceptionMessage = cascadeMessage.Exception != null ? cascadeMessage.Exception.Message : String.Empty;
            var text = GetCascadeMessageFormat(cascadeMessage.Code);

            // The format text, not the code, is compared here, so any code whose format equals the
            // upgrade resource takes this branch. The upgrade format then receives one argument,
            // so it may reference only {0}; string.Format throws FormatException for an index
            // beyond the supplied arguments.
            if (text.Equals(StringResources.CascadeMessageCode_TranslationProviderRequiersUpgrade))
            {
                return string.Format(text, translationProviderName);
            }

            // string.Format ignores surplus arguments, so a format that uses only {0} still works
            // when both values are passed.
            return string.Format(text, translationProviderName, exceptionMessage);
        }

        /// <summary>
        /// Maps each code to its localized format string.
        /// </summary>
        private static string GetCascadeMessageFormat(CascadeMessageCode cascadeMessageCode)
        {
            switch (cascadeMessageCode)
            {
                case CascadeMessageCode.TranslationProviderThrewException:                          return StringResources.CascadeMessageCode_TranslationProviderThrewException;
                case CascadeMessageCode.TranslationProviderDoesNotSupportConcordanceSearch:         return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportConcordanceSearch;
                case CascadeMessageCode.TranslationProviderDoesNotSupportDocumentSearch:            return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportDocumentSearch; 
                case CascadeMessageCode.TranslationProviderDoesNotSupportTranslation:               return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportTranslation;
                case CascadeMessageCode.TranslationProviderDoesNotSupportSourceConcordanceSearch:   return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportSourceConcordanceSearch;
                case CascadeMessageCode.TranslationProviderDoesNotSupportTargetConcordanceSearch:   return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportTargetConcordanceSearch;
                case CascadeMessageCode.TranslationProviderDoesNotSupportSearchForTranslationUnits: return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportSearchForTranslationUnits;
                case CascadeMessageCode.TranslationProviderIsReadOnly:                              return StringResources.CascadeMessageCode_TranslationProviderIsReadOnly;
                case CascadeMessageCode.TranslationProviderDoesNotSupportUpdate:                    return StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportUpdate;
                case CascadeMessageCode.TranslationProviderRequiersUpgrade:                         return StringResources.CascadeMessageCode_TranslationProviderRequiersUpgrade;
                // Codes not listed above fall back to a generic unknown-message format.
                default: return StringResources.CascadeMessageCode_Unknown;
            }
        }
    }
}
