/*
 * One editable word row in a word list. Its Text is validated through a static CustomValidation
 * hook that forwards to the instance. Changing IsPlaceholder or IsDuplicate re-runs validation,
 * because both affect the result.
 */
using System.ComponentModel.DataAnnotations;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class WordListViewModel : ValidationViewModelBase
    {
        public WordListViewModel(string text)
        {
            Text = text;
        }

        [CustomValidation(typeof(WordListViewModel), nameof(ValidateText))]
        public string Text
        {
            get => Get(() => Text);
            set
            {
                if (Set(() => Text, value))
                {
                    Validate();
                }
            }
        }

        public bool IsPlaceholder
        {
            get => Get(() => IsPlaceholder);
            set
            {
                if (Set(() => IsPlaceholder, value))
                {
                    Validate();
                }
            }
        }

        [DependsUpon(nameof(IsPlaceholder))]
        public string PlaceholderText => !IsPlaceholder ? null : StringResources.WordListEditor_PlaceholderText;

        /// <summary>
        /// Validates even when the value is unchanged, since WordsListViewModel sets this on every
        /// row after each recount.
        /// </summary>
        public bool IsDuplicate
        {
            get => Get(() => IsDuplicate);
            set
            {
                Set(() => IsDuplicate, value);
                Validate();
            }
        }

        public static ValidationResult ValidateText(object obj, ValidationContext context)
        {
            var list = (WordListViewModel)context.ObjectInstance;
            return list.ValidateValue((string)obj);
        }

        /// <summary>
        /// Checks run in order: an empty placeholder passes, blank or whitespace text fails, text
        /// containing a comma fails, and then a duplicate fails. For example, "a,b" reports the
        /// comma error even if it is also a duplicate.
        /// </summary>
        private ValidationResult ValidateValue(string value)
        {
            if (IsPlaceholder && string.IsNullOrEmpty(value))
            {
                return ValidationResult.Success;
            }

            if (string.IsNullOrWhiteSpace(value))
            {
                return new ValidationResult(StringResources.WordListEditor_Empty);
            }

            if (value.Contains(","))
            {
                return new ValidationResult(StringResources.WordListEditor_ContainsCommas);
            }

            return IsDuplicate ? new ValidationResult(StringResources.WordListEditor_Duplicate) : ValidationResult.Success;
        }
    }
}
