/*
 * Edits a list of number separator pairs as rows. Setting SeparatorCombinations wraps each
 * combination in a row registered for change events, and ApplyChanges writes the rows back into
 * that same list. A placeholder row from PlaceholderFactory sits outside NumberSeparators until
 * AddCommand inserts it at the top. Edits to a row's group or decimal separator, and deletions,
 * re-run duplicate marking across all rows plus the placeholder. Move commands reorder rows one
 * step at a time, and HasErrors reports whether any row has validation errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class NumbersSeparatorsViewModel : ViewModelBase
    {
        /// <summary>
        /// Last row handed out by PlaceholderFactory. It is kept so MarkDuplicateSeparators can
        /// compare the row being typed against the saved rows, even though it is not in
        /// NumberSeparators.
        /// </summary>
        private NumberSeparatorsViewModel _placeholder;

        public NumbersSeparatorsViewModel()
        {
            NumberSeparators = new ObservableCollection<NumberSeparatorsViewModel>();

            // Delete is allowed only for real rows; a null argument or the placeholder row gives
            // false.
            DeleteCommand = new RelayCommand<NumberSeparatorsViewModel>(DeleteSeparator,
                s => s?.IsPlaceholder == false);
            AddCommand = new RelayCommand<NumberSeparatorsViewModel>(AddSeparator, CanAddSepartor);
            // Offsets of -1 and +1 move a row one place up or down; CanMove keeps the target
            // inside the list.
            MoveUpCommand = new RelayCommand<NumberSeparatorsViewModel>(s => Move(s, -1), s => CanMove(s, + -1));
            MoveDownCommand = new RelayCommand<NumberSeparatorsViewModel>(s => Move(s, 1), s => CanMove(s, + 1));
        }

        public ICommand AddCommand { get; }

        public ICommand DeleteCommand { get; }

        public bool HasErrors => NumberSeparators.Any(s => s.HasErrors);

        public ICommand MoveDownCommand { get; }

        public ICommand MoveUpCommand { get; }

        public ObservableCollection<NumberSeparatorsViewModel> NumberSeparators
        {
            get => Get(() => NumberSeparators);
            set => Set(() => NumberSeparators, value);
        }

        /// <summary>
        /// Each call builds a fresh row with empty group and decimal separators, registers it for
        /// change events and stores it in _placeholder, replacing the previous one.
        /// </summary>
        public Func<object> PlaceholderFactory => () =>
        {
            _placeholder = CreateSeparator(new SeparatorCombination("", "", false));
            _placeholder.IsPlaceholder = true;
            return _placeholder;
        };

        public List<SeparatorCombination> SeparatorCombinations
        {
            get => Get(() => SeparatorCombinations);
            set
            {
                // Runs only when Set reports a change. Handlers on the old rows are removed first,
                // then every combination is wrapped in a new registered row; a null list yields an
                // empty collection.
                if (Set(() => SeparatorCombinations, value))
                {
                    UnRegisterSeparatorsPropertyChanged();

                    var separtors = value?.Select(s => CreateSeparator(s));

                    NumberSeparators = new ObservableCollection<NumberSeparatorsViewModel>(separtors ?? Enumerable.Empty<NumberSeparatorsViewModel>());
                }
            }
        }

        /// <summary>
        /// Writes the edited rows back into the very list held by SeparatorCombinations, in the
        /// current row order, so moves are kept. Each row's ApplyChanges runs before its
        /// SeparatorCombination is read, and nothing happens when that list is null.
        /// </summary>
        public void ApplyChanges()
        {
            var combinations = SeparatorCombinations;
            if (combinations != null)
            {
                combinations.Clear();

                foreach (var separatorCombination in NumberSeparators)
                {
                    separatorCombination.ApplyChanges();

                    combinations.Add(separatorCombination.SeparatorCombination);
                }
            }
        }

        private void AddSeparator(NumberSeparatorsViewModel separator)
        {
            separator.IsPlaceholder = false;
            // New rows go to the top of the list, at index 0.
            NumberSeparators.Insert(0,separator);
        }

        private bool CanAddSepartor(NumberSeparatorsViewModel separator)
        {
            // A row can be added only once its group separator is filled with something other than
            // the placeholder prompt and the row has no validation errors.
            return
                separator != null &&
                !string.IsNullOrEmpty(separator.GroupSeparator) &&
                !separator.GroupSeparator.Equals(separator.PlaceholderText) &&
                !separator.HasErrors;
        }

        private bool CanMove(NumberSeparatorsViewModel separator, int offset)
        {
            var index = NumberSeparators.IndexOf(separator);
            // Example: with 3 rows, the row at index 2 cannot move down (2 + 1 = 3 is not below 3)
            // and the row at index 0 cannot move up. A row not in the list gives -1 and false.
            return index != -1 && 0 <= index + offset && index + offset < NumberSeparators.Count;
        }

        private NumberSeparatorsViewModel CreateSeparator(SeparatorCombination s)
        {
            var item = new NumberSeparatorsViewModel(s);
            RegisterForSeparatorPropertyChanged(item);
            return item;
        }

        private void DeleteSeparator(NumberSeparatorsViewModel separator)
        {
            // Handlers are removed first so the deleted row no longer triggers duplicate checks.
            // The marks are then recomputed, because the removal may leave a former duplicate
            // unique.
            UnRegisterSeparatorPropertyChanged(separator);

            NumberSeparators.Remove(separator);
            MarkDuplicateSeparators();
        }

        private void MarkDuplicateSeparators()
        {
            IEnumerable<NumberSeparatorsViewModel> enumerable = NumberSeparators;
            if (_placeholder != null)
            {
                // The placeholder is checked too, so a pair typed into it that matches a saved row
                // flags both.
                enumerable = enumerable?.Prepend(_placeholder);
            }

            enumerable ??= Enumerable.Empty<NumberSeparatorsViewModel>();

            // Rows are grouped by the pair of group and decimal separator. For example, two rows
            // with (",", ".") form a group of 2 and both are marked, while a lone (".", ",") row
            // is cleared. Membership is tested by reference.
            var duplicatesSeparators = enumerable
                .GroupBy(s => (s.GroupSeparator, s.DecimalSeparator)).Where(g => g.Count() > 1).SelectMany(g => g);

            foreach (var separator in enumerable)
            {
                separator.IsDuplicated = duplicatesSeparators.Any(s => s == separator);
            }
        }

        private void Move(NumberSeparatorsViewModel separator, int offset)
        {
            var index = NumberSeparators.IndexOf(separator);

            NumberSeparators.Move(index, index + offset);
            // Tells WPF to re-query CanExecute so the up and down buttons reflect the new
            // positions.
            CommandManager.InvalidateRequerySuggested();
        }

        private void OnSeparatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two fields that form the duplicate key trigger a recount.
            if (e.PropertyName == nameof(NumberSeparatorsViewModel.GroupSeparator) ||
                e.PropertyName == nameof(NumberSeparatorsViewModel.DecimalSeparator))
            {
                MarkDuplicateSeparators();
            }
        }

        private void RegisterForSeparatorPropertyChanged(NumberSeparatorsViewModel separator)
        {
            separator.PropertyChanged += OnSeparatorPropertyChanged;
        }

        private void UnRegisterSeparatorPropertyChanged(NumberSeparatorsViewModel separator)
        {
            separator.PropertyChanged -= OnSeparatorPropertyChanged;
        }

        private void UnRegisterSeparatorsPropertyChanged()
        {
            var separators = NumberSeparators;

            foreach (var separator in separators ?? Enumerable.Empty<NumberSeparatorsViewModel>())
            {
                UnRegisterSeparatorPropertyChanged(separator);
            }
        }
    }
}
