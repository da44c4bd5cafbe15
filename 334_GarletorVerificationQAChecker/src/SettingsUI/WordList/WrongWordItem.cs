/*
 * A row of the word list with a wrong and a correct form, validated through data-annotation
 * callbacks that share one rule set. The wrong form also fails when the row is flagged as a
 * duplicate, a flag the owning list sets, while placeholder rows accept empty forms.
 */
using Garletor.Desktop.Platform.MVVM;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Garletor.Verification.QAChecker.SettingsUI.WordList
{
    /// <summary>
    /// each item contains a wrong form and a correct form
    /// </summary>
    public class WrongWordItem : ValidationViewModelBase
    {
        private bool _isDuplicated;

        [CustomValidation(typeof(WrongWordItem), nameof(OnValidateWrongForm))]
        public string WrongForm
        {
            get => Get<string>();
            set => Set(value);
        }

        [CustomValidation(typeof(WrongWordItem), nameof(OnValidateCorrectForm))]
        public string CorrectForm
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool IsPlaceholder
        {
            get => Get<bool>();
            set
            {
                // Validation reruns only when the value actually changes, as reported by Set.
                if (Set(value))
                {
                    // show/hide placeholder text and validate
                    Validate();
                }
            }
        }

        [DependsUpon(nameof(IsPlaceholder))]
        public string PlaceholderText => IsPlaceholder ? StringResources.TextWatermark : null;

        public bool IsDuplicated
        {
            get => _isDuplicated;
            set
            {
                // Unlike IsPlaceholder, this setter reruns validation on every assignment, even
                // with the same value.
                _isDuplicated = value;
                Validate();
            }
        }

        public static ValidationResult OnValidateWrongForm(object obj, ValidationContext context)
        {
            var item = (WrongWordItem)context.ObjectInstance;
            // Passes false for allowDuplicates here, so duplicates count against the wrong form
            // only.
            return item.Validate((string)obj, false);
        }

        public static ValidationResult OnValidateCorrectForm(object obj, ValidationContext context)
        {
            var item = (WrongWordItem)context.ObjectInstance;
            return item.Validate((string)obj, true);
        }

        /// <summary>
        /// Checks run in order: an empty placeholder form passes, then empty, all-whitespace and
        /// duplicate wrong forms fail; for example, two spaces fail as whitespace, and an empty
        /// form outside a placeholder fails before the duplicate check.
        /// </summary>
        private ValidationResult Validate(string word, bool allowDuplicates)
        {
            // skip validation for empty placeholder items
            if (IsPlaceholder && string.IsNullOrEmpty(word))
            {
                return ValidationResult.Success;
            }

            if (string.IsNullOrEmpty(word))
            {
                return new ValidationResult(StringResources.Validation_WordCannotBeEmpty);
            }

            // don't allow whitespace from copy-paste
            if (word.Length > 0 && word.All(char.IsWhiteSpace))
            {
                return new ValidationResult(StringResources.Validation_WhitespaceNotPermitted);
            }

            // prevent duplicate wrong forms
            if (IsDuplicated && !allowDuplicates)
            {
                return new ValidationResult(StringResources.Validation_DuplicateWrongFormsNotAllowed);
            }

            return ValidationResult.Success;
        }
    }
}
