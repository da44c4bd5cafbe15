/*
 * Base class for autocorrect operations that keeps the shared settings and the sentence-ending
 * characters for its subclasses. Each subclass supplies its own Id, execution flags, Order and
 * TryCorrect logic. The base gives them two helpers. TargetLanguage resolves the culture from the
 * settings' language code on first use and caches it. LastWordInOtherExceptionsList checks whether
 * the text's last word appears in the configured other-exceptions list.
 */
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure
{
    abstract class AutoCorrectOperationBase : IAutoCorrectOperation
    {
        protected readonly AutoCorrectSettingsModel _settings;
        protected readonly char[] _fullStopChars;

        protected AutoCorrectOperationBase(AutoCorrectSettingsModel settings, char[] fullStopChars)
        {
            _settings = settings;
            _fullStopChars = fullStopChars;
        }

        /// <summary>
        /// Filled on the first TargetLanguage read and reused from then on, so later changes to
        /// _settings.LanguageCode are not picked up.
        /// </summary>
        private System.Globalization.CultureInfo _targetLanguage;
        protected System.Globalization.CultureInfo TargetLanguage
        {
            get
            {
                if (_targetLanguage != null)
                {
                    return _targetLanguage;
                }

                var language = new Language(_settings.LanguageCode);

                _targetLanguage = language.CultureInfo;
                return _targetLanguage;
            }
        }

        protected bool LastWordInOtherExceptionsList(Text text)
        {

            var otherExceptions = _settings.OtherExceptions;

            // A null or empty list means no word is ever treated as an exception.
            if (otherExceptions != null && otherExceptions.Count > 0)
            {
                // Both the raw word and its SymbolsTrimmed form are lowercased with ToLower(),
                // which uses the current culture. Either one matching counts. The list entries are
                // not lowercased here, so an entry only matches if the list's Contains accepts the
                // lowercase form.
                var rawWord = text.LastWord.Original.ToLower();
                var wordTrimmed = text.LastWord.SymbolsTrimmed.ToLower();
                if (otherExceptions.Contains(rawWord) || otherExceptions.Contains(wordTrimmed))
                {
                    return true;
                }
            }
            return false;
        }

        public abstract string Id { get; }
        public abstract bool ShouldExecute { get; }
        public abstract bool IsReplaceAsYouType { get; }
        public abstract bool IsTriggeredByWhitespace { get; }
        public abstract int Order { get; }
        public abstract AutoCorrectOperationResult TryCorrect(Text text);
    }
}
