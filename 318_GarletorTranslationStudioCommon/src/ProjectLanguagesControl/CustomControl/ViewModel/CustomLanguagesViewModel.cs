/*
 * Holds the state behind a target-language multi-select: every language item grouped by flag
 * category, the current selection, the chosen source language and a text filter. Selection changes
 * arrive through SelectedItemsChangedCommand, which refreshes the count text and renumbers the
 * selected items. It then either validates or only raises change notification, and finally applies
 * license limits by enabling or disabling items. Outside code sets or extends the selection
 * through SetSelectedTargetLanguages, SelectLanguages or an UpdatedProjectTargetLanguagesEvent.
 * The source language disables its own item, unless validation is enabled; in that case a matching
 * target is reported as an error instead.
 */
namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Windows.Input;

    using Garletor.Core.Globalization;
    using Garletor.Desktop.Platform.Events;
    using Garletor.Desktop.Platform.MVVM;
    using Garletor.Desktop.Platform.Services;
    using Garletor.MultiSelectComboBox.API;
    using Garletor.Platform.Interfaces.Licensing;
    using Garletor.Platform.UI.Command;
    using Garletor.Desktop.Common;
    using Garletor.Platform.UI.FlagsControls;
    using Garletor.Platform.UI.FlagsControls.SelectAware;
    using Garletor.TranslationStudio.Common.AddFilesControl.Events;
    using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Commands;
    using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
    using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;

    public class CustomLanguagesViewModel : ValidationViewModelBase
    {
        protected IStudioLicense _studioLicense;
        private readonly IEventAggregator _eventAggregator;

        public CustomLanguagesViewModel(IStudioLicense studioLicense, RecentlyUsedLanguages recentlyUsedLanguages, ISelectableSupportedFlagsList selectableSupportedFlagsList, IEventAggregator eventAggregator, bool targetLanguagesValidationEnabled = false)
        {
            _studioLicense = studioLicense;
            _eventAggregator = eventAggregator;
            RemoveAllItemsCommand = new RemoveAllItemsCommand(this);
            SelectedItemsChangedCommand = new RelayCommand(OnSelectedItemsChanged, () => true);

            // The first category is the one that keeps its entries: for each recently used
            // language, one entry with the same ISO code in another category is removed from this
            // copy, so the language isn't listed twice.
            var category = selectableSupportedFlagsList.FlagCategories[0];
            var languagePairFlags = new List<ISelectableFlag>(selectableSupportedFlagsList);
            RemoveDuplicateFlagEntries(languagePairFlags, recentlyUsedLanguages, category);
            var groups = selectableSupportedFlagsList.FlagCategories.Select(c => new LanguageItemGroup(c)).ToList();

            // Each item is tied to the first group whose category matches its flag; First throws
            // if no group matches.
            Items = languagePairFlags.Select(
                        selectableFlag => new LanguageItem(
                            selectableFlag,
                            groups.First(g => g.HasCategory(selectableFlag.Category)))).ToList();

            Filter = new LanguageFilterService();
            TargetLanguagesValidationEnabled = targetLanguagesValidationEnabled;

            _eventAggregator.GetEvent<UpdatedProjectTargetLanguagesEvent>().Subscribe(OnTargetLanguagesUpdated);
        }

        private void OnTargetLanguagesUpdated(UpdatedProjectTargetLanguagesEvent e)
        {
            if (e != null)
            {
                SelectLanguages(e.AddedTargetLanguages);
            }
        }

        public IFilterService Filter { get; }

        public IList<LanguageItem> Items
        {
            get => Get(() => Items);
            set => Set(() => Items, value);
        }

        public ICommand RemoveAllItemsCommand { get; set; }

        [CustomValidation(typeof(CustomLanguagesViewModel), nameof(ValidateTargetLanguages))]
        public IList<LanguageItem> SelectedItems
        {
            // Callers never get null: an unset value yields a new empty list that isn't stored, so
            // adding to it changes nothing.
            get => Get(() => SelectedItems) ?? new List<LanguageItem>();
            set => Set(() => SelectedItems, value);
        }

        public bool TargetLanguagesValidationEnabled { get; set; }

        public ICommand SelectedItemsChangedCommand { get; }

        public string SelectedItemsInformationText
        {
            get => Get(() => SelectedItemsInformationText);
            set => Set(() => SelectedItemsInformationText, value);
        }

        public LanguageItem SelectedSourceLanguage
        {
            get => Get(() => SelectedSourceLanguage);
            set
            {
                var currentSelection = Get(() => SelectedSourceLanguage);
                // Null and same-ISO-code assignments, compared case-insensitively, are ignored, so
                // picking the same language again doesn't re-run validation or reset enabled
                // states.
                if (value == null || string.Equals(currentSelection?.IsoCode, value.IsoCode, StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                Set(() => SelectedSourceLanguage, value);
                // With validation on, the source stays selectable and a clash is reported by
                // ValidateTargetLanguages; otherwise the source item is disabled instead.
                if (TargetLanguagesValidationEnabled)
                {
                    ValidateProperty(nameof(SelectedItems), SelectedItems);
                }
                else
                {
                    DisableSourceFlag(value.IsoCode);
                }
            }
        }

        public List<Language> GetSelectedTargetLanguages()
        {
            // Items with an empty name are left out of the returned languages.
            return SelectedItems.Where(l => !string.IsNullOrEmpty(l.Name))
                                .Select(l => new Language(l.IsoCode)).ToList();
        }

        public static ValidationResult ValidateTargetLanguages(object o, ValidationContext context)
        {
            object viewModelObjectInstance = context.ObjectInstance;
            // Checks run only for this view model with validation enabled: an empty selection
            // fails first, then any selected item whose ISO code equals the source's, ignoring
            // case.
            if (viewModelObjectInstance is CustomLanguagesViewModel viewModel && viewModel.TargetLanguagesValidationEnabled)
            {
                if (viewModel.SelectedItems.Count == 0)
                {
                    return new ValidationResult(StringResources.NoTargetLanguageSelected);
                }

                if (viewModel.SelectedSourceLanguage != null && viewModel.SelectedItems.Any(languageItem => languageItem.IsoCode.Equals(viewModel.SelectedSourceLanguage.IsoCode, StringComparison.OrdinalIgnoreCase)))
                {
                    return new ValidationResult(StringResources.TargetLanguageIsSameAsSource);
                }
            }

            return ValidationResult.Success;
        }

        public void OnSelectedItemsChanged()
        {
            SelectedItemsInformationText = string.Format(StringResources.ListView_SelectedItemsLabel, SelectedItems.Count);
            // Sequences are renumbered before validation and change notification, so listeners see
            // the new numbers.
            UpdateItemsSequence();
            if (TargetLanguagesValidationEnabled)
            {
                ValidateProperty(nameof(SelectedItems), SelectedItems);
            }
            else
            {
                RaisePropertyChanged(nameof(SelectedItems));
            }

            CheckLanguageRestrictions();
        }

        public void SetSelectedTargetLanguages(List<Language> targetLanguages)
        {
            SelectedItems = AsLanguageItems(targetLanguages).ToList();
        }

        public void SelectLanguages(List<Language> addedTargetLanguages)
        {
            // Union keeps the current items first and appends only new ones, judged by
            // LanguageItem equality.
            SelectedItems = SelectedItems.Union(AsLanguageItems(addedTargetLanguages)).ToList();
        }

        public void RemoveAllSelected()
        {
            SelectedItems = new List<LanguageItem>();
            UpdateItemsSequence();
            // The view listens for this event and puts focus back on the combo box.
            _eventAggregator.Publish(new ReturnFocusEvent());
        }

        protected virtual void CheckLanguageRestrictions()
        {
            // Unless unlimited languages are licensed, reaching exactly MaxTargetLanguages locks
            // the list so that only selected items stay enabled; with a limit of 3 and 3 selected,
            // every unselected item is disabled.
            if (!_studioLicense.IsFeatureActive("AllowUnlimitedLanguages"))
            {
                if (SelectedItems.Count == _studioLicense.MaxTargetLanguages.Value)
                {
                    Items.ToList().ForEach(i => i.IsEnabled = SelectedItems.Any(s => string.Equals(i.IsoCode, s.IsoCode, StringComparison.InvariantCultureIgnoreCase)));
                    return;
                }
            }

            // More than one disabled item means the cap lock is still on after a deselection;
            // re-enabling all but the source lifts it. With no source selected, all are re-enabled.
            if (Items.Where(i => !i.IsEnabled).ToList().Count > 1)
            {
                if (SelectedSourceLanguage == null)
                {
                    Items.ToList().ForEach(i => i.IsEnabled = true);
                }
                else
                {
                    DisableSourceFlag(SelectedSourceLanguage.IsoCode);
                }
            }
        }

        private static void RemoveDuplicateFlagEntries(ICollection<ISelectableFlag> flags, IEnumerable<Language> languages, FlagCategory category)
        {
            foreach (var language in languages)
            {
                // Only the first matching entry is removed for each language.
                var overlap = flags.FirstOrDefault(a => string.Equals(a.IsoCode, language.IsoAbbreviation, StringComparison.InvariantCultureIgnoreCase) &&
                                                        a.Category.Criteria != category.Criteria);

                if (overlap != null)
                {
                    flags.Remove(overlap);
                }
            }
        }

        private IEnumerable<LanguageItem> AsLanguageItems(IEnumerable<Language> languages)
        {
            // Returns the existing item instances, in Items order, whose ISO code matches one of
            // the languages, ignoring case; languages with no item are dropped.
            return Items.Where(item => languages.Any(a => string.Equals(a.IsoAbbreviation, item.IsoCode, StringComparison.InvariantCultureIgnoreCase)));
        }

        protected void DisableSourceFlag(string isoCode)
        {
            if (string.IsNullOrEmpty(isoCode))
            {
                return;
            }

            foreach (var flagItem in Items)
            {
                // Every item is re-enabled except the one matching the code, so this also lifts a
                // cap lock; an empty code leaves all items unchanged.
                flagItem.IsEnabled = !string.Equals(flagItem.IsoCode, isoCode, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// This method resets the target languages sequences to default before 
        /// re-assigning them. This is useful for the scenario when the user first 
        /// selects some languages and then removes some of them allowing the 
        /// target custom control to update the sequences for the target languages.
        /// </summary>
        private void UpdateItemsSequence()
        {
            // reset sequence to default
            foreach (var item in Items)
            {
                // -1 marks an unselected item, and selected items are numbered from 1 in selection
                // order; selecting A, B and C and then removing B gives A=1, C=2, B=-1.
                item.Sequence = -1;
            }
            // update sequences
            for (var i = 0; i < SelectedItems.Count; i++)
            {
                SelectedItems[i].Sequence = i + 1;
            }
        }
    }
}
