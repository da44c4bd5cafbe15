/*
 * Edits one measurement unit entry: a label plus an optional CustomUnitDefinition that carries a
 * unit and a category. Setting UnitDefinition copies its unit and category into editable
 * properties, and ApplyChanges writes them back. The Label is checked through the CustomValidation
 * hook, which routes to ValidateSymbol. That check depends on IsPlaceholder, IsDefault and
 * IsDuplicated, so the setters of the first and last re-run Validate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class MeasurementUnitViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// A category can be edited only on a non-default entry whose unit is Custom; the
        /// DependsUpon attributes tie this value to both inputs.
        /// </summary>
        [DependsUpon(nameof(IsDefault))]
        [DependsUpon(nameof(Unit))]
        public bool CanHaveCategory => !IsDefault && Unit == Unit.Custom;

        public string Category
        {
            get => Get(() => Category);
            set => Set(() => Category, value);
        }

        /// <summary>
        /// An entry with no definition counts as default, and ValidateSymbol skips the whitespace
        /// and number checks for it.
        /// </summary>
        [DependsUpon(nameof(UnitDefinition))]
        public bool IsDefault => UnitDefinition == null;
        public bool IsPlaceholder
        {
            get => Get(() => IsPlaceholder);
            set
            {
                // Validates only on a real change, because placeholder status decides whether an
                // empty label passes.
                if (Set(() => IsPlaceholder, value))
                {
                    Validate();
                }
            }
        }

        [CustomValidation(typeof(MeasurementUnitViewModel), nameof(ValidateLabel))]
        public string Label
        {
            get => Get(() => Label);
            set => Set(() => Label, value);
        }

        [DependsUpon(nameof(IsPlaceholder))]
        public string PlaceholderText => IsPlaceholder ? StringResources.MeasurementUnitView_PlaceholderText : null ;

        public Unit Unit
        {
            get => Get(() => Unit);
            set => Set(() => Unit, value);
        }

        public CustomUnitDefinition UnitDefinition
        {
            get => Get(() => UnitDefinition);
            set
            {
                var changed = Set(() => UnitDefinition, value);

                // A new definition overwrites the edited category and unit; a null definition
                // yields an empty category and Unit.Custom.
                if (changed)
                {
                    Category = value?.CategoryName ?? String.Empty;
                    Unit = value?.Unit ?? Unit.Custom;
                }
            }
        }

        /// <summary>
        /// Wraps every Unit enum value and sorts Amount and Custom after all others, then by
        /// display name; new wrappers are built on each read.
        /// </summary>
        public IEnumerable<UnitViewModel> Units => ((Unit[]) Enum.GetValues(typeof(Unit)))
            .Select(u => new UnitViewModel(u))
            .OrderBy(u => u.Unit == Unit.Amount || u.Unit == Unit.Custom ? 1 : 0)
            .ThenBy(u => u.DisplayName);

        public bool IsDuplicated
        {
            get => Get(() => IsDuplicated);
            set
            {
                // Validates even when the value did not change, so a repeated duplicate mark still
                // refreshes the label's error.
                Set(() => IsDuplicated, value);
                Validate();
            }
        }

        #region Validation

        /// <summary>
        /// Static entry point that CustomValidation requires; it takes the instance from the
        /// context and checks the incoming label value.
        /// </summary>
        public static ValidationResult ValidateLabel(object obj, ValidationContext context)
        {
            var unit = (MeasurementUnitViewModel)context.ObjectInstance;
            return unit.ValidateSymbol((string)obj);
        }

        #endregion
        public void ApplyChanges()
        {
            // Default entries have no definition to update. The category is kept only for Custom
            // units and cleared for all other units.
            if (UnitDefinition != null)
            {
                UnitDefinition.CategoryName = Unit == Unit.Custom ? Category : string.Empty;
                UnitDefinition.Unit = Unit;
            }
        }

        private ValidationResult ValidateSymbol(string value)
        {
            // A placeholder with an empty label passes. Any other empty label gets the format
            // error.
            if (IsPlaceholder)
            {
                if (String.IsNullOrEmpty(value))
                {
                    return ValidationResult.Success;
                }
            }

            if (String.IsNullOrEmpty(value))
            {
                return new ValidationResult(StringResources.MeasurementUnitsView_FormatError);
            }

            // Whitespace-only labels such as "  " and labels with a numeric word are rejected only
            // for non-default entries.
            if (!IsDefault)
            {
                if (value.Length > 0 &&
                    value.All(char.IsWhiteSpace))
                {
                    return new ValidationResult(StringResources.MeasurementUnitsView_WhitespaceNotAllowed);
                }

                if (ContainsFullNumbers(value))
                {
                    return new ValidationResult(StringResources.MeasurementUnitsView_NumbersNotAllowed);
                }
            }

            // Checked last, so format, whitespace and number errors take precedence over the
            // duplicate error.
            if (IsDuplicated)
            {
                return new ValidationResult(StringResources.MeasurementUnitsView_DuplicatesError);
            }

            return ValidationResult.Success;
        }

        private bool ContainsFullNumbers(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false; // Empty string or not a number
            }

            // An empty separator array splits on whitespace: "10 kg" gives "10" and "kg", "10"
            // parses, and the method returns true; "kg2" is one token that does not parse, so it
            // returns false.
            var tokens = value.Split(Array.Empty<char>());
            var result = false;

            foreach (var token in tokens)
            {
                result = decimal.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out _);

                if (result)
                {
                    // The loop ends on the first token that parses, so true is returned; otherwise
                    // the last token's false remains.
                    break; // Found a number, no need to continue to check. We failed fast.
                }
            }

            return result;
        }
    }
}
