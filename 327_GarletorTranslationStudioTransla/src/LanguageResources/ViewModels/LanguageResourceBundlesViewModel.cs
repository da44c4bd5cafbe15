/*
 * Backs a grid of per-language resource bundles. Each row wraps one LanguageResourceBundle from
 * LanguageResourceBundles, and each column after the language column stands for one overridable
 * LanguageResourceType. Setting LanguageResourceBundles, or a non-null AvailableLanguages,
 * rebuilds the rows: it first adds bundles for missing available languages, then sorts the rows by
 * display name and puts an editable placeholder row on top. Adding a language through
 * SelectedNewLanguage and deleting one through DeleteCommand keep the row list, the bundle
 * collection and the cached AllLanguages picker list in step, while Recognizers turns off columns
 * whose recognizers are not all enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.FlagsControls;
using IFlag = Garletor.Desktop.Common.IFlag;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

public class LanguageResourceBundlesViewModel : ViewModelBase
{
    private readonly ILanguageFlagService _languageFlagService;

    /// <summary>
    /// Maps a resource type to the recognizers that must all be enabled for its column to be
    /// available; a type missing from this map is always available.
    /// </summary>
    private readonly Dictionary<LanguageResourceType, IEnumerable<BuiltinRecognizers>> _recognizersGuvernors;

    /// <summary>
    /// Picker cache, null until AllLanguages is first read; after that SelectedNewLanguage and
    /// DeleteLanguage edit it in place instead of rebuilding it.
    /// </summary>
    private ObservableCollection<IFlag> _allLanguages;

    /// <summary>
    /// Placeholder rows are left out, so the empty add-language row never counts as an error.
    /// </summary>
    public bool HasErrors => Bundles.Any(s => !s.IsPlaceholder && s.HasErrors);
    

    [DependsUpon(nameof(ResourcesReadOnly))]
    [DependsUpon(nameof(AvailableLanguages))]
    public bool IsDeleteAllowed
    {
        // Deletion needs a free language choice: a non-null AvailableLanguages fixes which rows
        // exist, so none may be removed.
        get => !ResourcesReadOnly && AvailableLanguages == null;
    }
    public ICommand DeleteCommand { get; }

    /// <summary>
    /// Falls back to a concrete LanguageFlagService when no service is injected.
    /// </summary>
    public LanguageResourceBundlesViewModel()
        : this(new LanguageFlagService())
    {
    }

    public LanguageResourceBundlesViewModel(ILanguageFlagService languageFlagService)
    {
        _languageFlagService = languageFlagService;
        // Example: a CurrencyFormats column needs both RecognizeNumbers and RecognizeMeasurements,
        // while a DateFormats column needs only RecognizeDates.
        _recognizersGuvernors = new Dictionary<LanguageResourceType, IEnumerable<BuiltinRecognizers>>
        {
            {
                LanguageResourceType.Variables,
                new[] { BuiltinRecognizers.RecognizeVariables }
            },
            {
                LanguageResourceType.NumbersSeparators,
                new[] { BuiltinRecognizers.RecognizeNumbers }
            },
            {
                LanguageResourceType.CurrencyFormats,
                new[] { BuiltinRecognizers.RecognizeNumbers, BuiltinRecognizers.RecognizeMeasurements }
            },
            {
                LanguageResourceType.MeasurementUnits,
                new[] { BuiltinRecognizers.RecognizeNumbers, BuiltinRecognizers.RecognizeMeasurements }
            },
            {
                LanguageResourceType.DateFormats,
                new[] { BuiltinRecognizers.RecognizeDates }
            },
            { LanguageResourceType.TimeFormats, new[] { BuiltinRecognizers.RecognizeTimes } }
        };

        // Only overridable resource types get a grid column, one a type (the enum names some types twice).
        AvailableLanguageResourceTypes = Enum.GetValues(typeof(LanguageResourceType))
                                             .Cast<LanguageResourceType>()
                                             .Where(LanguageResourceGroupInfo.IsResourceTypeOverridable)
                                             .Distinct()
                                             .ToList();

        // The command parameter is the row to delete; CanDeleteLanguage rejects null rows and the
        // placeholder.
        DeleteCommand = new RelayCommand<LanguageResourceBundleViewModel>(DeleteLanguage, CanDeleteLanguage);
    }

    public List<LanguageResourceType> AvailableLanguageResourceTypes
    {
        get => Get(() => AvailableLanguageResourceTypes);
        set
        {
            // On a change, builds one header per type in list order and gives the same list to
            // every existing row, so header positions and row cells refer to the same types; a
            // null list leaves Headers null.
            if (Set(() => AvailableLanguageResourceTypes, value))
            {
                Headers = AvailableLanguageResourceTypes?.Select(lrt => new LanguageResourceColumnViewModel { ResourceType = lrt })
                                                         .ToArray();
                foreach (var viewModel in Bundles ?? Enumerable.Empty<LanguageResourceBundleViewModel>())
                {
                    viewModel.AvailableTypes = value;
                }
            }
        }
    }

    public Language[] AvailableLanguages
    {
        get => Get(() => AvailableLanguages);
        set
        {
            // Resetting to null triggers no resync, and nothing syncs while the bundle collection
            // is missing; the LanguageResourceBundles setter syncs once it arrives.
            if (Set(() => AvailableLanguages, value) && value != null && LanguageResourceBundles != null)
            {
                SyncBundlesWithAvailableLanguages();
            }
        }
    }

    public ObservableCollection<LanguageResourceBundleViewModel> Bundles
    {
        get => Get(() => Bundles);
        private set => Set(() => Bundles, value);
    }

    public ObservableCollection<IFlag> AllLanguages
    {
        get
        {
            // With a fixed language list nothing can be added, so the picker is empty; a fresh
            // empty collection is returned on each read.
            if (AvailableLanguages != null)
            {
                return new ObservableCollection<IFlag>();
            }

            if (_allLanguages == null)
            {
                // Built once from all supported flags, minus any language that already has a real
                // row, matched on ISO code ignoring case; with no service the list is empty.
                var allLanguages = _languageFlagService?.GetAllSupportedLanguagesFlags().Where(
                        f => !Bundles.Any(b => !b.IsPlaceholder && b.LanguageCode.Equals(f.IsoCode, StringComparison.InvariantCultureIgnoreCase)))
                                                       ?.ToList() ??
                                   new List<IFlag>();
                _allLanguages = new ObservableCollection<IFlag>(allLanguages);
            }

            return _allLanguages;
        }
    }

    public Language DefaultLanguage
    {
        get => Get(() => DefaultLanguage);
        set => Set(() => DefaultLanguage, value);
    }

    public LanguageResourceColumnViewModel[] Headers
    {
        get => Get(() => Headers);
        private set => Set(() => Headers, value);
    }

    public LanguageResourceBundleCollection LanguageResourceBundles
    {
        get => Get(() => LanguageResourceBundles);
        set
        {
            if (Set(() => LanguageResourceBundles, value))
            {
                SyncBundlesWithAvailableLanguages();
            }
        }
    }

    [DependsUpon(nameof(SelectedNewLanguage))]
    public string PlaceholderText
    {
        get => StringResources.LanguageResourceBundlesView_SelectLanguage;
    }

    public BuiltinRecognizers? Recognizers
    {
        get => Get(() => Recognizers);
        set
        {
            if (Set(() => Recognizers, value))
            {
                // Recomputes each column's availability from the new flags; clearing Recognizers
                // to null makes every column available again.
                foreach (var header in Headers)
                {
                    header.IsAvailable = HasRecognizerSet(header.ResourceType);
                }
            }
        }
    }

    public bool ResourcesReadOnly
    {
        get => Get(() => ResourcesReadOnly);
        set
        {
            if (Set(() => ResourcesReadOnly, value))
            {
                // Pushes the read-only state down to every existing row; rows created later take
                // it from CreateLanguageResourceBundleViewModel.
                foreach (var lrb in Bundles ?? Enumerable.Empty<LanguageResourceBundleViewModel>())
                {
                    lrb.IsReadOnly = value;
                }
            }
        }
    }

    public string SelectedNewLanguage
    {
        get => Get(() => SelectedNewLanguage);
        set
        {
            if (Set(() => SelectedNewLanguage, value) && value != null)
            {
                // The new row goes to index 1, just below the placeholder at index 0, and its
                // bundle is added to the model collection as well.
                var languageResourceBundleViewModel = CreateLanguageResourceBundleViewModel(new Language(value));
                Bundles?.Insert(1, languageResourceBundleViewModel);
                LanguageResourceBundles.Add(languageResourceBundleViewModel.LanguageResourceBundle);

                // Drops the chosen language from the picker cache so it cannot be added twice; if
                // the cache was never built, nothing is removed.
                var lng = _allLanguages?.FirstOrDefault(l => l.IsoCode.Equals(value, StringComparison.InvariantCultureIgnoreCase));
                if (lng != null)
                {
                    _allLanguages?.Remove(lng);
                }

                // Resets the selection; the re-entered setter sees null and does nothing, and the
                // next pick again counts as a change.
                SelectedNewLanguage = null;
            }
        }
    }

    private bool HasRecognizerSet(LanguageResourceType resourceType)
    {
        var hasRecognizerSet = true;
        // With no flags set, or a type absent from the map, the column stays available. Example:
        // Recognizers = RecognizeNumbers on CurrencyFormats gives a nonzero result for numbers but
        // zero for measurements, so the column is unavailable.
        if (Recognizers != null && _recognizersGuvernors.TryGetValue(resourceType, out var recognizers))
        {
            hasRecognizerSet = recognizers.All(r => (Recognizers & r) > 0);
        }

        return hasRecognizerSet;
    }

    private void AddPlaceholder(List<LanguageResourceBundleViewModel> bundles)
    {
        // No placeholder when languages cannot be added: in read-only mode or when the language
        // list is fixed.
        if (bundles == null || ResourcesReadOnly || AvailableLanguages != null)
        {
            return;
        }

        // Inserts only if index 0 is not already a placeholder, so repeated calls never stack
        // placeholders; en-US just seeds the row's bundle.
        if (bundles.Count == 0 || !bundles[0].IsPlaceholder)
        {
            var viewModel = CreateLanguageResourceBundleViewModel(new Language("en-US"));
            viewModel.IsPlaceholder = true;
            bundles.Insert(0, viewModel);
        }
    }

    private bool CanDeleteLanguage(LanguageResourceBundleViewModel bundle)
    {
        // The property pattern also returns false for a null bundle.
        return bundle is { IsPlaceholder: false } && IsDeleteAllowed;
    }

    private void DeleteLanguage(LanguageResourceBundleViewModel bundle)
    {
        // Removes the row from the grid and its bundle from the model collection.
        Bundles.Remove(bundle);
        LanguageResourceBundles.Remove(bundle.LanguageResourceBundle);

        // Puts the removed language back into the cached picker list so it can be chosen again.
        var flag = _languageFlagService?.GetAllSupportedLanguagesFlags()?.FirstOrDefault(
            f => f.IsoCode.Equals(bundle.LanguageCode, StringComparison.InvariantCultureIgnoreCase));
        // Only edits a cache that already exists and lacks the code; an unbuilt cache will include
        // the language on its first build, since the row is gone.
        if (flag != null && _allLanguages != null &&
            !_allLanguages.Any(l => l.IsoCode.Equals(flag.IsoCode, StringComparison.InvariantCultureIgnoreCase)))
        {
            _allLanguages.Add(flag);
        }
    }

    private LanguageResourceBundleViewModel CreateLanguageResourceBundleViewModel(Language language)
    {
        return CreateLanguageResourceBundleViewModel(new LanguageResourceBundle(language.IsoAbbreviation));
    }

    private LanguageResourceBundleViewModel CreateLanguageResourceBundleViewModel(LanguageResourceBundle languageResourceBundle)
    {
        return new LanguageResourceBundleViewModel(languageResourceBundle, GetLanguageResourceType, _languageFlagService)
        {
            AvailableTypes = AvailableLanguageResourceTypes,
            IsReadOnly = ResourcesReadOnly,
            IsDeleteAllowed =  IsDeleteAllowed
        };
    }

    /// <summary>
    /// Display index 0 is the language column, so index n maps to type n-1. Example: with 6 types,
    /// index 1 gives the first type, 6 the last, and 0 or 7 gives null; a null type list also gives
    /// null.
    /// </summary>
    private LanguageResourceType? GetLanguageResourceType(int displayIndex)
    {
        if (0 >= displayIndex || !(displayIndex <= AvailableLanguageResourceTypes?.Count))
            return null;

        return AvailableLanguageResourceTypes?[displayIndex - 1];
    }

    private void SyncBundlesWithAvailableLanguages()
    {
        // Adding first ensures every available language already has a bundle when rows are built
        // from the collection.
        AddAvailableLanguagesToLanguageResourceBundles();
        CreateBundlesFromLanguageResourceBundles();
    }

    private void CreateBundlesFromLanguageResourceBundles()
    {
        // With AvailableLanguages set, only bundles whose language name matches an available ISO
        // abbreviation, compared after lowercasing, become rows; the others stay in the collection
        // but are not shown.
        var languageResourceBundles = LanguageResourceBundles?.Where(
                                                                      lb => AvailableLanguages == null ||
                                                                        AvailableLanguages.Any(
                                                                            al => string.CompareOrdinal(
                                                                                al.IsoAbbreviation.ToLowerInvariant(),
                                                                                lb.Language.Name.ToLowerInvariant()) == 0))
                                                              .Select(b => CreateLanguageResourceBundleViewModel(b))
                                                              .ToList() ??
                                  new List<LanguageResourceBundleViewModel>();

        // Sorts before the placeholder is inserted, so the placeholder stays at index 0.
        languageResourceBundles.Sort((LanguageResourceBundleViewModel a, LanguageResourceBundleViewModel b) => a.LanguageDisplayName.CompareTo(b.LanguageDisplayName));
        AddPlaceholder(languageResourceBundles);

        // Rows are replaced as a whole new collection rather than edited in place.
        Bundles = new ObservableCollection<LanguageResourceBundleViewModel>(languageResourceBundles);
    }

    private void AddAvailableLanguagesToLanguageResourceBundles()
    {
        // Except compares case-insensitively and yields distinct codes. Example: available de-DE
        // and fr-FR against an existing DE-de bundle adds only a new fr-FR bundle.
        var langsToAdd = AvailableLanguages?.Select(l => l.IsoAbbreviation)
                                            .Except(LanguageResourceBundles.Select(lr => lr.LanguageCode),
                                                    StringComparer.InvariantCultureIgnoreCase)
                                            .Select(c => new LanguageResourceBundle(c))
                                            .ToList() ?? new List<LanguageResourceBundle>();
        langsToAdd.ForEach(lb => LanguageResourceBundles.Add(lb));
    }
}
