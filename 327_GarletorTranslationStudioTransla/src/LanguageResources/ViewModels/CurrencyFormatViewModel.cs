/*
 * Wraps one CurrencyFormat in an editable, validated view model. The constructor sets Format, and
 * its setter copies symbol, category and symbol position into separate bindable properties.
 * Validation runs through CustomValidation attributes, whose static entry points hand off to
 * instance checks that use IsPlaceholder and IsDuplicated. A parent collection sets IsDuplicated
 * from outside. ApplyChanges writes the edited values back into the wrapped CurrencyFormat.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class CurrencyFormatViewModel : ValidationViewModelBase
    {
        private bool _isDuplicated;

        public CurrencyFormatViewModel(CurrencyFormat format)
        {
            Format = format;
        }

        #region Properties

        /// <summary>
        /// Each read builds a new list. Index 0 ("before") is PreSeparator then Start, and index 1
        /// ("after") is Start then PreSeparator, so PositionIndex is always either 0, 1, or -1 for
        /// no match.
        /// </summary>
        public List<Position> AvailablePositions => new List<Position>
        {
            new Position
            {
                Name = StringResources.CurrencyFormatView_PositionBefore, 
                Value = new List<CurrencySymbolPosition>
                {
                    CurrencySymbolPosition.PreSeparator,
                    CurrencySymbolPosition.Start
                }
            },
            new Position
            {
                Name = StringResources.CurrencyFormatView_PositionAfter,
                Value = new List<CurrencySymbolPosition>
                {
                    CurrencySymbolPosition.Start,
                    CurrencySymbolPosition.PreSeparator
                }
            }
        };

        public string Category
        {
            get => Get(() => Category);
            set => Set(() => Category, value);
        }

        public CurrencyFormat Format
        {
            get => Get(() => Format);
            set
            {
                // The edit properties are reloaded only when Set returns true for the new Format.
                if (Set(() => Format, value))
                {
                    Symbol = value.Symbol;
                    Category = value.Category;
                    // For example, stored positions [Start, PreSeparator] give index 1. Null or
                    // any other sequence gives -1, which ValidatePosition then reports.
                    PositionIndex = Convert(value.CurrencySymbolPositions);
                }
            }
        }

        /// <summary>
        /// Kept in a plain field rather than through Get/Set. Every assignment re-runs validation,
        /// even if the value is the same, so the symbol error appears or clears at once.
        /// </summary>
        public bool IsDuplicated
        {
            get => _isDuplicated;
            set
            {
                _isDuplicated = value;
                Validate();
            }
        }

        public bool IsPlaceholder
        {
            get => Get(() => IsPlaceholder);
            set
            {
                // Re-validating matters because both checks accept an empty symbol only while the
                // row is a placeholder.
                if (Set(() => IsPlaceholder, value))
                {
                    Validate();
                }
            }
        }

        [DependsUpon(nameof(IsPlaceholder))]
        public string PlaceholderText => IsPlaceholder ? StringResources.CurrencyFormatView_PlaceholderText : null;

        [CustomValidation(typeof(CurrencyFormatViewModel), nameof(ValidatePosition))]
        public int PositionIndex
        {
            get => Get(() => PositionIndex);
            set => Set(() => PositionIndex, value);
        }

        [CustomValidation(typeof(CurrencyFormatViewModel), nameof(ValidateSymbol))]
        public string Symbol
        {
            get => Get(() => Symbol);
            set => Set(() => Symbol, value);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The CustomValidation attribute calls this static signature. It casts
        /// ValidationContext.ObjectInstance back to this view model and forwards to the instance
        /// check.
        /// </summary>
        public static ValidationResult ValidatePosition(object obj, ValidationContext context)
        {
            var model = (CurrencyFormatViewModel)context.ObjectInstance;
            return model.ValidatePosition((int)obj);
        }

        public static ValidationResult ValidateSymbol(object obj, ValidationContext context)
        {
            var model = (CurrencyFormatViewModel)context.ObjectInstance;
            return model.ValidateSymbol((string)obj);
        }

        /// <summary>
        /// PositionIndex must be 0 or 1 here, because it is used directly as an index into
        /// AvailablePositions.
        /// </summary>
        public void ApplyChanges()
        {
            Format.Symbol = Symbol;
            Format.Category = Category;
            Format.CurrencySymbolPositions = AvailablePositions[PositionIndex].Value;
        }

        #endregion

        #region Private Methods

        private int Convert(List<CurrencySymbolPosition> currencySymbolPositions)
        {
            // Matching uses element order, so the same two positions in reverse order map to the
            // other index.
            return AvailablePositions.FindIndex(p => p.Value.SequenceEqual(currencySymbolPositions ?? new List<CurrencySymbolPosition>()));
        }

        private ValidationResult ValidatePosition(int value)
        {
            // An empty placeholder row is not yet a real entry, so a missing position is not
            // reported.
            if (IsPlaceholder && string.IsNullOrEmpty(Symbol))
            {
                return ValidationResult.Success;
            }

            if (value < 0 || value >= AvailablePositions.Count)
            {
                return new ValidationResult(StringResources.CurrencyFormatsView_PositionEmpty);
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Checks run in this order: empty on a placeholder passes, then empty fails, then any
        /// whitespace fails, and only then is the duplicate flag applied.
        /// </summary>
        private ValidationResult ValidateSymbol(string value)
        {
            if (IsPlaceholder && string.IsNullOrEmpty(value))
            {
                return ValidationResult.Success;
            }

            if (string.IsNullOrEmpty(value))
            {
                return new ValidationResult(StringResources.CurrencyFormatsView_FormatError);
            }

            if (value.Any(char.IsWhiteSpace))
            {
                return new ValidationResult(StringResources.CurrencyFormatsView_WhitespaceNotAllowed);
            }

            return IsDuplicated ? new ValidationResult(StringResources.CurrencyFormatsView_DuplicatesError) : ValidationResult.Success;
        }

        #endregion
    }
}
