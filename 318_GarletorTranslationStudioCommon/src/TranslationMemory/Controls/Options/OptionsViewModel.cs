/*
 * Base for multi-select option lists tied to a value of type T. Initialize builds AvailableOptions
 * from the subclass's GenerateTextMappings and creates the selection-changed command.
 * SetSelectedValues checks options through IsSelected and copies the checked ones into
 * SelectedOptions. GetSelectedValues folds SelectedOptions back into a T through the subclass.
 * Initialize must run before SetSelectedValues, because AvailableOptions is unset until then.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.MultiSelectComboBox.EventArgs;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options
{
    public abstract class OptionsViewModel<T> : ValidationViewModelBase
    {
        public ICommand SelectedOptionsChangedCommand { get; protected set; }

        public List<OptionViewModel<T>> AvailableOptions
        {
            get => Get(() => AvailableOptions);
            set
            {
                // Raises an extra notification only when Set reports that the value changed.
                if (Set(() => AvailableOptions, value))
                {
                    RaisePropertyChanged(nameof(AvailableOptions));
                }
            }
        }

        public ObservableCollection<OptionViewModel<T>> SelectedOptions
        {
            get => Get(() => SelectedOptions);
            set
            {
                if (Set(() => SelectedOptions, value))
                {
                    RaisePropertyChanged(nameof(SelectedOptions));
                }
            }
        }

        public bool OptionsEnabled
        {
            get => Get(() => OptionsEnabled);
            set => Set(() => OptionsEnabled, value);
        }

        protected abstract T GetSelectedValues(ObservableCollection<OptionViewModel<T>> selectedOptions);

        public abstract List<(string, T)> GenerateTextMappings();

        public abstract bool IsSelected(T model, OptionViewModel<T> option);

        /// <summary>
        /// SelectedOptionsChangedCommand stays null until this runs, so a view bound earlier gets
        /// no command.
        /// </summary>
        protected void Initialize()
        {
            AvailableOptions = InitializeAvailableOptions(GenerateTextMappings());
            OptionsEnabled = true;
            SelectedOptionsChangedCommand = new RelayCommand<SelectedItemsChangedEventArgs>(OnSelectedOptionsChanged);
        }

        public virtual void SetSelectedValues(T selected)
        {
            UpdateIsCheckedValues(selected);
            // SelectedOptions is replaced by a new collection, not edited in place, holding the
            // checked options in AvailableOptions order.
            SelectedOptions =
                new ObservableCollection<OptionViewModel<T>>(AvailableOptions.Where(r => r.IsChecked));
        }

        /// <summary>
        /// Reads SelectedOptions, not the IsChecked flags; the command handler below only updates
        /// IsChecked.
        /// </summary>
        public virtual T GetSelectedValues()
        {
            return GetSelectedValues(SelectedOptions);
        }

        private List<OptionViewModel<T>> InitializeAvailableOptions(List<(string title, T model)> textMappings)
        {
            return textMappings.Select(r =>
            {
                var (title, model) = r;
                var available = new OptionViewModel<T>
                {
                    DisplayName = title,
                    Value = ConvertModelToValue(model),
                    Model = model,
                    IsChecked = false
                };
                // An IsChecked change on any option raises a change for SelectedOptions even
                // though that collection itself is unchanged, so bound views read it again.
                available.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName == "IsChecked")
                    {
                        RaisePropertyChanged(nameof(SelectedOptions));
                    }
                };

                return available;
            }).ToList();
        }

        private void UpdateIsCheckedValues(T selected)
        {
            foreach (var item in AvailableOptions)
            {
                item.IsChecked = IsSelected(selected, item);
            }
        }

        /// <summary>
        /// For an enum model this gives its underlying integer, e.g. a flag's bit value, which
        /// subclasses cast back to the enum.
        /// </summary>
        public virtual int ConvertModelToValue(T model)
        {
            return Convert.ToInt32(model);
        }

        private void OnSelectedOptionsChanged(SelectedItemsChangedEventArgs evt)
        {
            UpdateIsChecked(evt);
        }

        /// <summary>
        /// Items in Added or Removed that aren't OptionViewModel&lt;T&gt; are ignored.
        /// </summary>
        private void UpdateIsChecked(SelectedItemsChangedEventArgs evt)
        {
            foreach (var added in evt.Added)
            {
                if (added is OptionViewModel<T> flag)
                {
                    flag.IsChecked = true;
                }
            }

            foreach (var removed in evt.Removed)
            {
                if (removed is OptionViewModel<T> flag)
                {
                    flag.IsChecked = false;
                }
            }
        }
    }
}
