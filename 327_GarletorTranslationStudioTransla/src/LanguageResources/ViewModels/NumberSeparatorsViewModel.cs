/*
 * Edits the decimal and group separators of one SeparatorCombination. The constructor assigns the
 * combination, whose setter copies both strings into properties that strip digits and re-validate.
 * Both properties validate through ValidateSeparator, which dispatches by member name. Example
 * previews a fixed number in the current format. ApplyChanges copies the edited strings back.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Text.RegularExpressions;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class NumberSeparatorsViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// Has grouping and fraction digits. With "N" and a fresh NumberFormatInfo (two decimals,
        /// groups of three), separators "," and "." give "1.000.000,57".
        /// </summary>
        private const decimal _exampleValue = 1000000.567M;

        /// <summary>
        /// A plain field, so IsDuplicated changes go through no Get/Set bookkeeping.
        /// </summary>
        private bool _isDuplicated;

        public NumberSeparatorsViewModel(SeparatorCombination separatorCombination)
        {
            SeparatorCombination = separatorCombination;
        }

        #region Properties
        [CustomValidation(typeof(NumberSeparatorsViewModel), nameof(ValidateSeparator))]
        public string DecimalSeparator
        {
            get => Get(() => DecimalSeparator);
            set
            {
                // Digits are removed before storing, so "5," becomes ",". Validation is skipped
                // while no combination is assigned.
                var changed = Set(() => DecimalSeparator, SanitizeSeparator(value));
                if (changed && SeparatorCombination != null)
                {
                    Validate();
                }
            }
        }

        [DependsUpon(nameof(GroupSeparator))]
        [DependsUpon(nameof(DecimalSeparator))]
        [DependsUpon(nameof(IsPlaceholder))]
        public string Example
        {
            get
            {
                // Empty whenever either separator is missing, as for a fresh placeholder.
                if (string.IsNullOrEmpty(DecimalSeparator) || string.IsNullOrEmpty(GroupSeparator))
                {
                    return string.Empty;
                }

                var format = new NumberFormatInfo()
                {
                    NumberDecimalSeparator = DecimalSeparator, NumberGroupSeparator = GroupSeparator
                };

                return _exampleValue.ToString("N", format);
            }
        }

        [CustomValidation(typeof(NumberSeparatorsViewModel), nameof(ValidateSeparator))]
        public string GroupSeparator
        {
            get => Get(() => GroupSeparator);
            set
            {
                var changed = Set(() => GroupSeparator, SanitizeSeparator(value));
                if (changed && SeparatorCombination != null)
                {
                    Validate();
                }
            }
        }

        public bool IsDuplicated
        {
            get => _isDuplicated;
            set
            {
                // Validates on every assignment, even with the same value.
                _isDuplicated = value;
                Validate();
            }
        }

        public bool IsPlaceholder
        {
            get => Get(() => IsPlaceholder);
            set
            {
                var changed = Set(() => IsPlaceholder, value);

                // A non-short-circuit AND; errors are cleared only when the entry becomes a
                // placeholder, and leaving that state does not validate.
                if (changed & value)
                {
                    ClearErrors();
                }
            }
        }

        [DependsUpon(nameof(IsPlaceholder))]
        public string PlaceholderText => IsPlaceholder ? StringResources.NumbersSeparatorsView_PlaceholderText : null;

        public SeparatorCombination SeparatorCombination
        {
            get => Get(() => SeparatorCombination);
            set
            {
                var changed = Set(() => SeparatorCombination, value);
                if (changed)
                {
                    // The decimal separator is set first, so its validation sees the previous
                    // group separator.
                    DecimalSeparator = value.DecimalSeparators;
                    GroupSeparator = value.GroupSeparators;
                }
            }
        }
        #endregion

        #region Validation
        public static ValidationResult ValidateSeparator(object obj, ValidationContext context)
        {
            var vm = (NumberSeparatorsViewModel)context.ObjectInstance;

            // Chooses the check by the property being validated; any other member passes.
            return context.MemberName switch
            {
                nameof(GroupSeparator) => vm.ValidateGroupSeparator((string)obj),
                nameof(DecimalSeparator) => vm.ValidateDecimalSeparator((string)obj),
                _ => ValidationResult.Success
            };
        }
        #endregion

        public void ApplyChanges()
        {
            // Needs a non-null combination; only the edited strings are written.
            SeparatorCombination.DecimalSeparators = DecimalSeparator;
            SeparatorCombination.GroupSeparators = GroupSeparator;
        }

        /// <summary>
        /// Core API notation does not support a single separator after which digits must be specified.
        /// Example: "5," would not be supported whereas "N", and "5,##" would.
        /// As such, we cannot allow such behavior to be specified if wanting to lock the current format.
        /// </summary>
        /// <param name="separator">Existing user input from the viewmodel.</param>
        /// <returns>Scrubbed input that no longer supports the previous notation.</returns>
        private static string SanitizeSeparator(string separator) => Regex.Replace(separator, @"\d", string.Empty);

        private ValidationResult ValidateDecimalSeparator(string value)
        {
            // A group equal to the placeholder text counts as empty. A placeholder with no group
            // skips the check; in every other case a non-empty decimal separator is required.
            var groupIsEmpty = string.IsNullOrEmpty(GroupSeparator) || GroupSeparator.Equals(PlaceholderText);
            if (IsPlaceholder && groupIsEmpty)
            {
                return ValidationResult.Success; // We do not validate at first launch.
            }

            if (!string.IsNullOrEmpty(value))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(StringResources.NumbersSeparatorsView_FormatError);
        }

        private ValidationResult ValidateGroupSeparator(string value)
        {
            // Placeholders may leave the group empty. Only the group separator reports
            // duplication, so that error shows on that field.
            if (!IsPlaceholder && string.IsNullOrEmpty(value))
            {
                return new ValidationResult(StringResources.NumbersSeparatorsView_FormatError);
            }

            if (IsDuplicated)
            {
                return new ValidationResult(StringResources.NumbersSeparatorsView_DuplicatesError);
            }

            return ValidationResult.Success;
        }
    }
}
