/*
 * Manages the editable list of measurement units behind a dictionary from label to
 * CustomUnitDefinition. Assigning Units rebuilds the observable collection and subscribes to each
 * entry, so any Label change re-marks duplicates across the list and the current placeholder.
 * PlaceholderFactory supplies a blank entry, AddCommand moves it to the top of the list, and
 * DeleteCommand removes an entry and re-checks duplicates. ApplyChanges empties the same
 * dictionary and refills it from the entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class MeasurementUnitsViewModel : ViewModelBase
    {
        /// <summary>
        /// Latest entry built by PlaceholderFactory; it is not in MeasurementUnits but still takes
        /// part in duplicate marking.
        /// </summary>
        private MeasurementUnitViewModel _placeholder;

        public MeasurementUnitsViewModel()
        {
            MeasurementUnits = new ObservableCollection<MeasurementUnitViewModel>();
            AddCommand = new RelayCommand<MeasurementUnitViewModel>(AddUnit, CanAddUnit);
            // Comparing with false rejects both null and placeholder entries, so only real rows
            // can be deleted.
            DeleteCommand = new RelayCommand<MeasurementUnitViewModel>(DeleteUnit, s => s?.IsPlaceholder == false);
        }

        public ICommand AddCommand { get; }

        public ICommand DeleteCommand { get; }

        /// <summary>
        /// Recomputed on each read from the entries' own error state.
        /// </summary>
        public bool HasErrors => MeasurementUnits.Any(s => s.HasErrors);

        public ObservableCollection<MeasurementUnitViewModel> MeasurementUnits
        {
            get => Get(() => MeasurementUnits);
            set => Set(() => MeasurementUnits, value);
        }

        public Func<object> PlaceholderFactory => () =>
        {
            // Each call replaces the tracked placeholder with a fresh one that has an empty label
            // and a Custom definition.
            _placeholder = CreateUnitViewModel(String.Empty, new CustomUnitDefinition { Unit = Unit.Custom }, true);
            return _placeholder;
        };

        public Dictionary<string, CustomUnitDefinition> Units
        {
            get => Get(() => Units);
            set
            {
                if (Set(() => Units, value))
                {
                    // Old entries are unsubscribed first, so discarded rows stop triggering
                    // duplicate marking.
                    UnRegisterUnitsPropertyChanged();

                    // Entries with a definition sort before default ones (IsDefault maps to 1),
                    // then by label; a null dictionary yields an empty list.
                    var units = value?
                            .Select(u => CreateUnitViewModel(u.Key, u.Value))
                            .OrderBy(u => u.IsDefault ? 1 : 0)
                            .ThenBy(u => u.Label) ??
                        Enumerable.Empty<MeasurementUnitViewModel>();

                    MeasurementUnits = new ObservableCollection<MeasurementUnitViewModel>(units);
                }
            }
        }

        public void ApplyChanges()
        {
            if (Units == null)
            {
                return;
            }

            // Dictionary.Add throws on a repeated label, so duplicates must be resolved before
            // this is called.
            Units.Clear();
            foreach (var unit in MeasurementUnits)
            {
                unit.ApplyChanges();
                Units.Add(unit.Label, unit.UnitDefinition);
            }
        }

        private void AddUnit(MeasurementUnitViewModel unitViewModel)
        {
            // Clearing the flag turns the placeholder into a normal entry shown at the top.
            unitViewModel.IsPlaceholder = false;
            MeasurementUnits.Insert(0, unitViewModel);
        }

        /// <summary>
        /// A null argument disables the command, as with the delete predicate.
        /// </summary>
        private bool CanAddUnit(MeasurementUnitViewModel unitViewModel) =>
            unitViewModel != null &&
            !String.IsNullOrEmpty(unitViewModel.Label) &&
            unitViewModel.Label != unitViewModel.PlaceholderText
            && !unitViewModel.HasErrors;

        private MeasurementUnitViewModel CreateUnitViewModel(string label, CustomUnitDefinition definition, bool isPlaceholder = false)
        {
            // Initializer order matters: UnitDefinition's setter overwrites Category and Unit, and
            // subscribing happens afterwards, so these initial sets never trigger duplicate
            // marking.
            var unit = new MeasurementUnitViewModel
            {
                Label = label, UnitDefinition = definition, IsPlaceholder = isPlaceholder
            };

            RegisterForUnitPropertyChanged(unit);

            return unit;
        }

        private void DeleteUnit(MeasurementUnitViewModel unitViewModel)
        {
            // The entry is unsubscribed and removed, then marks are recomputed, because removing
            // one of two "kg" entries clears the other's duplicate flag.
            UnRegisterUnitPropertyChanged(unitViewModel);
            MeasurementUnits.Remove(unitViewModel);
            MarkDuplicateLabels();
        }

        private void MarkDuplicateLabels()
        {
            IEnumerable<MeasurementUnitViewModel> units = MeasurementUnits;
            if (_placeholder != null)
            {
                units = units?.Prepend(_placeholder);
            }

            units = units ?? Enumerable.Empty<MeasurementUnitViewModel>();

            // Groups by label and keeps groups larger than one. For "kg", "kg", "m", both "kg"
            // entries are marked and "m" is cleared. The query is deferred and runs again for each
            // entry.
            var duplicatedUnits = units.GroupBy(s => s.Label).Where(g => g.Count() > 1).SelectMany(g => g);

            foreach (var unit in units)
            {
                unit.IsDuplicated = duplicatedUnits.Any(s => ReferenceEquals(s, unit));
            }
        }

        private void OnLabelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Label changes affect duplicates; other notifications from entries are ignored.
            if (e.PropertyName == "Label")
            {
                MarkDuplicateLabels();
            }
        }

        private void RegisterForUnitPropertyChanged(MeasurementUnitViewModel unit)
        {
            unit.PropertyChanged += OnLabelPropertyChanged;
        }

        private void UnRegisterUnitPropertyChanged(MeasurementUnitViewModel unit)
        {
            unit.PropertyChanged -= OnLabelPropertyChanged;
        }

        private void UnRegisterUnitsPropertyChanged()
        {
            foreach (var unit in MeasurementUnits ?? Enumerable.Empty<MeasurementUnitViewModel>())
            {
                UnRegisterUnitPropertyChanged(unit);
            }
        }
    }
}
