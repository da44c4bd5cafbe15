/*
 * Holds the selected source and target languages and the prompt flag, which it reads from and
 * writes to the editor's document settings. Validation runs through the static CustomValidation
 * methods, and each of them checks both selections. The collection setters subscribe to
 * CollectionChanged, so adding or removing a language in the control triggers validation again.
 * SourceLanguages and TargetLanguages must be assigned before ReadInputsFromSettings, because it
 * searches them. Commit and rollback go through the settings object's IEditableObject
 * implementation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.LanguageSettings
{
    public class LanguagesSettingsViewModel : ValidationViewModelBase
    {
        private readonly ITranslatableDocumentEditorSettings _settings;

        public LanguagesSettingsViewModel(ITranslatableDocumentEditorSettings settings)
        {
            // Validation starts on. Only SwapSourceWithTargetLanguages turns it off for a moment.
            SupressLanguageValidation = false;

            _settings = settings;
            // Both commands can always execute.
            SelectedSourceLanguagesChangedCommand = new RelayCommand(DisableInTargetWhenSelectedSourceLanguagesChanged, () =>
                true);
            SwapSourceWithTargetLanguagesCommand = new RelayCommand(SwapSourceWithTargetLanguages, () => true);
        }

        public bool IsPromptForLanguagesChecked
        {
            get => Get<bool>();
            set => Set(value);
        }

        public List<LanguageItem> SourceLanguages { get; set; }

        [System.ComponentModel.DataAnnotations.CustomValidation(typeof(LanguagesSettingsViewModel), "ValidateSourceLanguage")]
        public ObservableCollection<LanguageItem> SelectedSourceLanguages
        {
            get => Get<ObservableCollection<LanguageItem>>();
            set
            {
                // If the new collection has the same items in the same order, it is ignored. No
                // change is raised, and the handler stays on the current collection.
                if (SelectedSourceLanguages != null && SelectedSourceLanguages.SequenceEqual(value))
                    return;

                // The handler is removed from the old collection so that it no longer triggers
                // validation of this model.
                if (SelectedSourceLanguages != null) SelectedSourceLanguages.CollectionChanged -= OnSelectedLanguageChanged;
                Set(value);
                // Attaching the handler makes any later add or remove on the new collection call
                // Validate.
                SelectedSourceLanguages.CollectionChanged += OnSelectedLanguageChanged;
            }
        }

        public List<LanguageItem> TargetLanguages { get; set; }

        [System.ComponentModel.DataAnnotations.CustomValidation(typeof(LanguagesSettingsViewModel), "ValidateTargetLanguage")]
        public ObservableCollection<LanguageItem> SelectedTargetLanguages
        {
            get => Get<ObservableCollection<LanguageItem>>();
            set
            {
                if (SelectedTargetLanguages != null && SelectedTargetLanguages.SequenceEqual(value))
                    return;
                if (SelectedTargetLanguages != null) SelectedTargetLanguages.CollectionChanged -= OnSelectedLanguageChanged;
                Set(value);
                SelectedTargetLanguages.CollectionChanged += OnSelectedLanguageChanged;
            }
        }

        public RelayCommand SelectedSourceLanguagesChangedCommand { get; }
        public RelayCommand SwapSourceWithTargetLanguagesCommand { get; }

        /// <summary>
        /// While this is true, both validators return success whatever is selected.
        /// </summary>
        public bool SupressLanguageValidation { get; set; }

        /// <summary>
        /// Commits pending changes to the settings. The settings object must implement
        /// IEditableObject, and Cancel uses the same interface to discard them.
        /// </summary>
        public void EndEdit() => ((IEditableObject)_settings).EndEdit();

        public void Cancel() => ((IEditableObject)_settings).CancelEdit();

        /// <summary>
        /// Restores the three settings to their defaults and reloads the inputs. It then validates
        /// so that the error state matches the reset values.
        /// </summary>
        public void Reset()
        {
            _settings.DefaultSourceLanguage.Reset();
            _settings.DefaultTargetLanguage.Reset();
            _settings.PromptForLanguages.Reset();
            ReadInputsFromSettings();
            Validate();
        }

        /// <summary>
        /// Only the first selected item is stored. For example, a selection of [de-DE, fr-FR]
        /// stores de-DE. An empty selection leaves the stored language as it was.
        /// </summary>
        public void SaveSettings()
        {
            _settings.PromptForLanguages.Value = IsPromptForLanguagesChecked;
            string isoCode = SelectedSourceLanguages?.FirstOrDefault()?.IsoCode;
            if (isoCode != null) _settings.DefaultSourceLanguage.Value = new Language(isoCode);

            string isoCode1 = SelectedTargetLanguages?.FirstOrDefault()?.IsoCode;
            if (isoCode1 != null) _settings.DefaultTargetLanguage.Value = new Language(isoCode1);
        }

        public void ReadInputsFromSettings()
        {
            this.IsPromptForLanguagesChecked = _settings.PromptForLanguages.Value;
            // Compares IsoCode with the culture name, ignoring case, so a stored "en-US" matches
            // an item with "EN-us". If nothing matches, the selection is empty and validation
            // reports the missing language.
            LanguageItem languageItem = SourceLanguages.Find(l => l.IsoCode.Equals(_settings.DefaultSourceLanguage.Value.CultureInfo.Name, StringComparison.OrdinalIgnoreCase));
            if (languageItem != null)
                SelectedSourceLanguages = new ObservableCollection<LanguageItem>() { languageItem };
            else
                SelectedSourceLanguages = new ObservableCollection<LanguageItem>();

            LanguageItem targetLanguageItem = TargetLanguages.Find(l => l.IsoCode.Equals(_settings.DefaultTargetLanguage.Value.CultureInfo.Name, StringComparison.OrdinalIgnoreCase));
            if (targetLanguageItem != null)
                SelectedTargetLanguages = new ObservableCollection<LanguageItem>() { targetLanguageItem };
            else
                SelectedTargetLanguages = new ObservableCollection<LanguageItem>();
        }

        /// <summary>
        /// Returns success when the instance is not this view model or validation is suppressed.
        /// Otherwise it returns an error when no source is selected or when the first source has
        /// the same IsoCode as the first target.
        /// </summary>
        public static System.ComponentModel.DataAnnotations.ValidationResult ValidateSourceLanguage(object _,
            System.ComponentModel.DataAnnotations.ValidationContext context)
        {
            LanguagesSettingsViewModel viewModel = context.ObjectInstance as LanguagesSettingsViewModel;
            if (viewModel == null)
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;

            if (!viewModel.SupressLanguageValidation)
            {
                var sourceLanguage = viewModel.SelectedSourceLanguages?.FirstOrDefault();
                var targetLanguage = viewModel.SelectedTargetLanguages?.FirstOrDefault();

                if (sourceLanguage == null)
                    return new System.ComponentModel.DataAnnotations.ValidationResult(StringResources.Error_NoSourceLanguageSelected);
                // This check uses ==, an ordinal, case-sensitive comparison of the IsoCode
                // strings.
                if (targetLanguage != null && targetLanguage.IsoCode == sourceLanguage.IsoCode)
                    return new System.ComponentModel.DataAnnotations.ValidationResult(StringResources.Error_SameLanguages);

            }
            return System.ComponentModel.DataAnnotations.ValidationResult.Success;
        }

        /// <summary>
        /// Works like ValidateSourceLanguage, but the missing-language error is reported for the
        /// target side.
        /// </summary>
        public static System.ComponentModel.DataAnnotations.ValidationResult ValidateTargetLanguage(object _,
            System.ComponentModel.DataAnnotations.ValidationContext context)
        {
            LanguagesSettingsViewModel viewModel = context.ObjectInstance as LanguagesSettingsViewModel;
            if (viewModel == null)
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;

            if (!viewModel.SupressLanguageValidation)
            {
                var sourceLanguage = viewModel.SelectedSourceLanguages?.FirstOrDefault();
                var targetLanguage = viewModel.SelectedTargetLanguages?.FirstOrDefault();

                if (targetLanguage == null)
                    return new System.ComponentModel.DataAnnotations.ValidationResult(StringResources.Error_NoTargetLanguageSelected);
                if (sourceLanguage != null && sourceLanguage.IsoCode == targetLanguage.IsoCode)
                    return new System.ComponentModel.DataAnnotations.ValidationResult(StringResources.Error_SameLanguages);
            }
            return System.ComponentModel.DataAnnotations.ValidationResult.Success;
        }

        /// <summary>
        /// Disables every target entry whose IsoCode equals the first source's, ignoring case, and
        /// enables all the others. With no source selected, the enabled flags are left as they
        /// were.
        /// </summary>
        private void DisableInTargetWhenSelectedSourceLanguagesChanged()
        {
            var sourceLanguage = SelectedSourceLanguages.FirstOrDefault();
            if (sourceLanguage == null)
                return;

            foreach (LanguageItem ti in TargetLanguages)
                ti.IsEnabled =
                    !string.Equals(ti.IsoCode, sourceLanguage.IsoCode, StringComparison.InvariantCultureIgnoreCase);
        }

        private void SwapSourceWithTargetLanguages()
        {
            // Both first items are read before either collection is replaced, because the setters
            // below overwrite them.
            var source = this.SelectedSourceLanguages?.FirstOrDefault();
            var target = this.SelectedTargetLanguages?.FirstOrDefault();

            // Suppression lets the validators pass while one side has changed and the other has
            // not. The finally block turns validation back on even if an assignment throws, and
            // one Validate then checks the final pair.
            SupressLanguageValidation = true;
            try
            {

                if (source != null)
                {
                    // The item is looked up in TargetLanguages so that the selection holds the
                    // target list's instance. For example, swapping source en-US with target de-DE
                    // gives target en-US and source de-DE.
                    LanguageItem targetLanguageItem = TargetLanguages.Find(t => t.IsoCode.Equals(source.IsoCode, StringComparison.OrdinalIgnoreCase));
                    this.SelectedTargetLanguages = new ObservableCollection<LanguageItem>() { targetLanguageItem };
                }
                else
                {
                    this.SelectedTargetLanguages = new ObservableCollection<LanguageItem>();
                }

                if (target != null)
                {
                    LanguageItem sourceLanguageItem = SourceLanguages.Find(s => s.IsoCode.Equals(target.IsoCode, StringComparison.OrdinalIgnoreCase));
                    this.SelectedSourceLanguages = new ObservableCollection<LanguageItem>() { sourceLanguageItem };
                }
                else
                {
                    this.SelectedSourceLanguages = new ObservableCollection<LanguageItem>();
                }
            }
            finally
            {
                SupressLanguageValidation = false;
            }
            Validate();
        }

        private new void OnSelectedLanguageChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to either selected collection validates the whole model again.
            Validate();
        }
    }
}
