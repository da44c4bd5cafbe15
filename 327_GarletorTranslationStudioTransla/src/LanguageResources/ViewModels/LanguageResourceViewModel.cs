/*
 * Mirrors a language resources template for editing and writes user edits back into it. Assigning
 * LanguageResourceTemplate, either directly or through a TemplateChangedEventArgs event, copies
 * the template's values into this view model and into the two selector view models. When either
 * selector reports a SelectedOptions change, its selection is pushed back into the template.
 * DefaultLanguage resolves in order: a stored value, then the first bundle's language, then the
 * settings group, then "en-US".
 */
using System;
using Garletor.Core.Globalization;
using LanguageRegistry = Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class LanguageResourceViewModel : ViewModelBase
    {
        private readonly ISettingsGroup _settings;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Resolves its dependencies from global services. The settings lookup uses
        /// null-conditional access, so it can pass null, which DefaultLanguageFromSettings
        /// tolerates.
        /// </summary>
        public LanguageResourceViewModel()
            : this(GlobalServices.UserSettingsService?.UserSettings?.GetSettingsGroup("TranslationMemoryWizardData"),
                GlobalServices.Context.GetService<IEventAggregator>())
        {
        }

        public LanguageResourceViewModel(ISettingsGroup translationMemoryWizardSettings, IEventAggregator eventAggregator)
        {
            _settings = translationMemoryWizardSettings;
            _eventAggregator = eventAggregator;

            // This combined set of flags is the recognizer selection shown before any template is
            // assigned.
            RecognizersVm = new RecognizersSelectorViewModel(BuiltinRecognizers.RecognizeDates |
                                                             BuiltinRecognizers.RecognizeAcronyms |
                                                             BuiltinRecognizers.RecognizeAll |
                                                             BuiltinRecognizers.RecognizeMeasurements |
                                                             BuiltinRecognizers.RecognizeNumbers |
                                                             BuiltinRecognizers.RecognizeTimes |
                                                             BuiltinRecognizers.RecognizeVariables);
            // Starts with BreakOnTag only, the same fallback the template setter uses when a
            // template has no word count flags.
            WordCountFlagsVm = new WordCountFlagsSelectorViewModel(WordCountFlags.BreakOnTag);

            // Subscribed before any template exists; the handlers return early while
            // LanguageResourceTemplate is null, so these initial selections are written nowhere.
            RecognizersVm.PropertyChanged += RecognizersVm_PropertyChanged;
            WordCountFlagsVm.PropertyChanged += WordCountFlagsVm_PropertyChanged;

            NameVisible = true;
            NameReadOnly = false;
            DescriptionVisible = true;
            DescriptionReadOnly = false;
            RecognizersOptionsEnabled = true;
            WordFlagsOptionsEnabled = true;
            LanguageReadOnly = false;
            ResourcesReadOnly = false;

            // With a null aggregator, templates reach this view model only by setting
            // LanguageResourceTemplate directly.
            _eventAggregator?.GetEvent<TemplateChangedEventArgs>()
                .Subscribe(OnTemplateChanged);
        }

        /// <summary>
        /// Copies the selection into the template only for SelectedOptions changes and only once a
        /// template is set. It then raises Recognizers, because that property reads from the
        /// template rather than from stored state.
        /// </summary>
        private void RecognizersVm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (LanguageResourceTemplate == null || !string.Equals(e.PropertyName, "SelectedOptions"))
            {
                return;
            }

            LanguageResourceTemplate.Recognizers = RecognizersVm.GetSelectedValues();
            RaisePropertyChanged(nameof(Recognizers));
        }

        /// <summary>
        /// Yields zero, meaning no recognizer flags, while no template is assigned.
        /// </summary>
        public BuiltinRecognizers Recognizers => LanguageResourceTemplate?.Recognizers ?? 0;

        private void WordCountFlagsVm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (LanguageResourceTemplate == null || !string.Equals(e.PropertyName, "SelectedOptions"))
            {
                return;
            }

            // No property here exposes the word count flags, so nothing is raised after the write.
            LanguageResourceTemplate.WordCountFlags = WordCountFlagsVm.GetSelectedValues();
        }

        public Language[] AvailableLanguages
        {
            get => Get(() => AvailableLanguages);
            set => Set(() => AvailableLanguages, value);
        }

        public LanguageResourceBundleCollection LanguageResourceBundles
        {
            get => Get(() => LanguageResourceBundles);
            set => Set(() => LanguageResourceBundles, value);
        }

        public Language DefaultLanguage
        {
            // The fallback is not stored, so every read without an explicit value recomputes it,
            // including a registry lookup when bundles exist.
            get => Get(() => DefaultLanguage) ?? DefaultLanguageFromSettings();
            set => Set(() => DefaultLanguage, value);
        }

        public string Description
        {
            get => Get(() => Description);
            set
            {
                // Set returns true only when the value actually changed, so the template is
                // touched only on a real edit.
                if (Set(() => Description, value) && LanguageResourceTemplate != null)
                {
                    LanguageResourceTemplate.Description = value;
                }
            }
        }

        public bool DescriptionReadOnly
        {
            get => Get(() => DescriptionReadOnly);
            set => Set(() => DescriptionReadOnly, value);
        }

        public bool DescriptionVisible
        {
            get => Get(() => DescriptionVisible);
            set => Set(() => DescriptionVisible, value);
        }

        public bool LanguageReadOnly
        {
            get => Get(() => LanguageReadOnly);
            set => Set(() => LanguageReadOnly, value);
        }

        public ILanguageResourcesTemplate LanguageResourceTemplate
        {
            get => Get(() => LanguageResourceTemplate);
            set
            {
                // The template is stored before its values are copied out. As a result, the Name
                // and Description setters write those same values back into it, which leaves it
                // unchanged.
                if (Set(() => LanguageResourceTemplate, value))
                {
                    Name = value.Name;
                    Description = value.Description;
                    RecognizersVm.SetSelectedValues(value.Recognizers);
                    // A template with null word count flags shows BreakOnTag, matching the
                    // constructor's default.
                    WordCountFlagsVm.SetSelectedValues(value.WordCountFlags ?? WordCountFlags.BreakOnTag);

                    LanguageResourceBundles = value.LanguageResourceBundles;
                }
            }
        }

        public string Name
        {
            get => Get(() => Name);
            set
            {
                if (Set(() => Name, value) && (LanguageResourceTemplate != null))
                {
                    LanguageResourceTemplate.Name = value;
                }
            }
        }

        public bool NameReadOnly
        {
            get => Get(() => NameReadOnly);
            set => Set(() => NameReadOnly, value);
        }

        public bool NameVisible
        {
            get => Get(() => NameVisible);
            set => Set(() => NameVisible, value);
        }

        public bool RecognizersOptionsEnabled
        {
            get => Get(() => RecognizersOptionsEnabled);
            set => Set(() => RecognizersOptionsEnabled, value);
        }

        public RecognizersSelectorViewModel RecognizersVm { get; private set; }

        public WordCountFlagsSelectorViewModel WordCountFlagsVm { get; }

        public bool ResourcesReadOnly
        {
            get => Get(() => ResourcesReadOnly);
            set => Set(() => ResourcesReadOnly, value);
        }

        public bool WordFlagsOptionsEnabled
        {
            get => Get(() => WordFlagsOptionsEnabled);
            set => Set(() => WordFlagsOptionsEnabled, value);
        }

        private Language DefaultLanguageFromSettings()
        {
            // The null-conditional chain makes a missing template or bundle collection compare as
            // false. For example, a template with two bundles uses bundle 0's language, while a
            // null collection falls through to the settings.
            if (LanguageResourceTemplate?.LanguageResourceBundles?.Count > 0)
            {
                // The asynchronous culture lookup is wrapped so its result can feed the Language
                // constructor here.
                return new Language(LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistry.LanguageRegistryApi
                    .Instance.CultureMetadataManager.GetLanguageAsync(LanguageResourceTemplate
                        .LanguageResourceBundles[0].Language)));
            }

            // A null settings group yields a null name, which the following check turns into
            // "en-US".
            var languageCultureName = _settings?.GetSetting<string>("SourceLanguageCultureName").Value;

            if (string.IsNullOrEmpty(languageCultureName))
            {
                languageCultureName = "en-US";
            }

            return new Language(languageCultureName);
        }

        /// <summary>
        /// Goes through the property setter so the name, description, selectors and bundles all
        /// refresh from the new template.
        /// </summary>
        private void OnTemplateChanged(TemplateChangedEventArgs args)
        {
            LanguageResourceTemplate = args.Template;
        }
    }
}
