namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel.DataAnnotations;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Input;
	using Garletor.Core.Globalization;
	using Garletor.Desktop.Platform.MVVM;
	using Garletor.LanguagePlatform.TranslationMemoryApi;
	using Garletor.TranslationStudio.Api.TranslationMemory;
	using Garletor.TranslationStudio.Api.TranslationMemoryManager;
	using Garletor.TranslationStudio.Common.ProjectLanguagesControl;
	using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
	using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
	using Garletor.TranslationStudio.Common.TranslationMemory;
	using Garletor.Platform.UI.Command;

	/// <summary>
	/// Property values are stored and read by name through the base class Get and Set, so each
	/// property name string must match its nameof key.
	/// </summary>
	public class GeneralFileBasedViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// Created lazily by PathBrowser; the internal setter lets another implementation replace
		/// it before first use.
		/// </summary>
		private IFileBasedTmPathBrowser _pathBrowser;

		/// <summary>
		/// Wizard data shared with the rest of the wizard; SetData assigns it before any setter
		/// writes into it, and every editable setter dereferences it.
		/// </summary>
		private IFileBasedTranslationMemoryWizardData _data;

		internal IFileBasedTmPathBrowser PathBrowser
		{
			// The first access builds a browser bound to this view model, and later accesses reuse
			// it.
			get { return _pathBrowser ?? (_pathBrowser = new FileBasedTmPathBrowser(this)); }
			set { _pathBrowser = value; }
		}

		public string PageValidationMessage
		{
			get { return Get<string>(nameof(PageValidationMessage)); }
			set { Set(name: nameof(PageValidationMessage), value: value); }
		}

		public bool PageIsNotValid
		{
			get { return Get<bool>(nameof(PageIsNotValid)); }
			set { Set(name: nameof(PageIsNotValid), value: value); }
		}

		/// <summary>
		/// Checks short-circuit in order: location availability runs only if attribute validation
		/// passes, and the overwrite check only if the location is available. A failing base check
		/// leaves the page message untouched, while the two page checks set it themselves.
		/// </summary>
		public override bool Validate()
		{
			if (base.Validate() && ValidateLocation() && ValidatePhysicalTranslationMemory())
			{
				PageIsNotValid = false;
				PageValidationMessage = string.Empty;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Also handed to ChooseLocationCommand as a callback.
		/// </summary>
		private bool ValidateLocation()
		{
			string errorMsg;
			bool isValid = PathBrowser.CheckLocationAvailability(out errorMsg);

			if (!isValid)
			{
				PageIsNotValid = true;
				PageValidationMessage = errorMsg;
				return false;
			}

			return true;
		}

		private bool ValidatePhysicalTranslationMemory()
		{
			string errorMsg;
			// The wizard data's AllowOverwrite flag is passed along, so the browser decides
			// whether an existing memory at the path is acceptable.
			bool isValid = PathBrowser.CheckTmAllowedOrOverwritten(_data.AllowOverwrite, out errorMsg);

			if (!isValid)
			{
				PageIsNotValid = true;
				PageValidationMessage = errorMsg;
				return false;
			}

			return true;
		}

		public Garletor.Platform.UI.Command.RelayCommand SelectedSourceLanguagesChangedCommand { get; }

		public Garletor.Platform.UI.Command.RelayCommand SelectedTargetLanguagesChangedCommand { get; }

		/// <summary>
		/// Resolves LanguageItem values from language names and builds lists from language
		/// directions; SetData needs it, so it is stored before SetData runs.
		/// </summary>
		private readonly LanguageItemsProviderFromDirection _languageItemsProviderFromDirection;

		public GeneralFileBasedViewModel(
			IFileBasedTranslationMemoryWizardData data,
			ILanguageItemsProvider languageItemsProvider,
			LanguageItemsProviderFromDirection languageItemsProviderFromDirection,
			ITranslationProviderService translationProviderService)
		{
			_languageItemsProviderFromDirection = languageItemsProviderFromDirection;

			SourceLanguagesFilter = new LanguageFilterService();
			TargetLanguagesFilter = new LanguageFilterService();

			// Must come before any property use, because SetData assigns _data; it also runs
			// PostTemplateSelection, which needs only _data and the language lists.
			SetData(data, languageItemsProvider);

			SelectedSourceLanguagesChangedCommand = new Garletor.Platform.UI.Command.RelayCommand(
				SelectedSourceLanguagesChanged, () => true);

			SelectedTargetLanguagesChangedCommand = new Garletor.Platform.UI.Command.RelayCommand(
				SelectedTargetLanguagesChanged, () => true);

			ChooseLocationCommand = new ChooseLocationCommand(this, () => true, ValidateLocation);

			// Both template commands report the chosen memory back through PostTemplateSelection,
			// the same path used at setup.
			ChooseFileBasedTmTemplateCommand = new ChooseFileBasedTmTemplateCommand(
				this,
				translationProviderService,
				() => true,
				PostTemplateSelection);

			ChooseServerBasedTmTemplateCommand = new ChooseServerBasedTmTemplateCommand(
				this,
				translationProviderService,
				data.Service,
				() => true,
				PostTemplateSelection);

			ResetToDefaultsCommand = new Garletor.Platform.UI.Command.RelayCommand(
				ExecuteResetToDefaults);

			// Attribute errors were already cleared at the end of SetData; this clears the
			// page-level message as well.
			PageIsNotValid = false;
			PageValidationMessage = string.Empty;
		}

		public ICommand ChooseFileBasedTmTemplateCommand { get; }

		public ICommand ChooseServerBasedTmTemplateCommand { get; }

		public ICommand ResetToDefaultsCommand { get; }

		public bool CanResetToDefaults
		{
			get { return Get<bool>(nameof(CanResetToDefaults)); }
			set { Set(name: nameof(CanResetToDefaults), value: value); }
		}

		public string CreateFromPath
		{
			get { return Get<string>(nameof(CreateFromPath)); }
			set { Set(name: nameof(CreateFromPath), value: value); }
		}

		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralTranslationMemoryPropertiesControl_Error_NoTmName)),
		 CustomValidation(typeof(GeneralFileBasedViewModel), nameof(ValidateFileNameCharacters)),
		 CustomValidation(typeof(GeneralFileBasedViewModel), nameof(ValidateFilePathLength))]
		public string Name
		{
			get { return Get<string>(nameof(Name)); }
			set
			{
				// Null becomes empty, so Required reports a missing name and _data never receives
				// null. Location is revalidated because ValidateFilePathLength depends on both
				// values.
				Set(name: nameof(Name), value: value ?? string.Empty);
				ValidateProperty(nameof(Location), Location);

				_data.Name = value ?? string.Empty;
			}
		}

		public string Description
		{
			get { return Get<string>(nameof(Description)); }
			set
			{
				Set(name: nameof(Description), value: value);
				_data.Description = value;
			}
		}

		public string Copyright
		{
			get { return Get<string>(nameof(Copyright)); }
			set
			{
				Set(name: nameof(Copyright), value: value);
				_data.Copyright = value;
			}
		}

		public ICommand ChooseLocationCommand { get; }

		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralTranslationMemoryPropertiesControl_Error_NoLocation)),
		 CustomValidation(typeof(GeneralFileBasedViewModel), nameof(ValidateFileLocationCharacters)),
		 CustomValidation(typeof(GeneralFileBasedViewModel), nameof(ValidateFilePathLength))]
		public string Location
		{
			get { return Get<string>(nameof(Location)); }
			set
			{
				// Name is revalidated because the path length rule is attached to both properties.
				Set(name: nameof(Location), value: value);
				ValidateProperty(nameof(Name), Name);
				_data.Location = value;
			}
		}

		public bool CanChangeLanguages { get; set; }

		public LanguageFilterService TargetLanguagesFilter { get; set; }

		public LanguageFilterService SourceLanguagesFilter { get; set; }

		public bool ShowsAllLanguages
		{
			get { return Get<bool>(nameof(ShowsAllLanguages)); }
			set { Set(name: nameof(ShowsAllLanguages), value: value); }
		}

		public List<LanguageItem> SourceLanguages
		{
			get { return Get<List<LanguageItem>>(nameof(SourceLanguages)); }
			set { Set(name: nameof(SourceLanguages), value: value); }
		}

		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralTranslationMemoryPropertiesControl_Error_NoSourceLanguageSelected)),
		 CustomValidation(typeof(GeneralFileBasedViewModel), nameof(ValidateSourceLanguage))]
		public ObservableCollection<LanguageItem> SelectedSourceLanguage
		{
			get { return Get<ObservableCollection<LanguageItem>>(nameof(SelectedSourceLanguage)); }
			set
			{
				// An empty collection stands for no selection, so Required and
				// ValidateSourceLanguage report it and GetCultureInfo yields null.
				if (value == null)
				{
					value = new ObservableCollection<LanguageItem>();
				}

				// Skips the update when the items match in order, e.g. re-setting a collection
				// holding the same selected item. On the very first set the getter returns null,
				// the comparison is not true, and the value is stored.
				if (SelectedSourceLanguage?.SequenceEqual(value) == true)
				{
					return;
				}

				Set(name: nameof(SelectedSourceLanguage), value: value);
				// The same-language rule reads both selections, so the target must be rechecked
				// after the source changes.
				ValidateProperty(nameof(SelectedTargetLanguage), SelectedTargetLanguage);
				// Only the first item becomes the data's culture; an empty selection stores null.
				_data.SourceLanguage = GetCultureInfo(value);
			}
		}

		public List<LanguageItem> TargetLanguages
		{
			get { return Get<List<LanguageItem>>(nameof(TargetLanguages)); }
			set { Set(name: nameof(TargetLanguages), value: value); }
		}

		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralTranslationMemoryPropertiesControl_Error_NoTargetLanguageSelected)),
		 CustomValidation(typeof(GeneralFileBasedViewModel), nameof(ValidateTargetLanguage))]
		public ObservableCollection<LanguageItem> SelectedTargetLanguage
		{
			get { return Get<ObservableCollection<LanguageItem>>(nameof(SelectedTargetLanguage)); }
			set
			{
				if (value == null)
				{
					value = new ObservableCollection<LanguageItem>();
				}

				// Mirrors the source setter: null becomes empty, an identical sequence is ignored,
				// and the source is revalidated.
				if (SelectedTargetLanguage?.SequenceEqual(value) == true)
				{
					return;
				}

				Set(name: nameof(SelectedTargetLanguage), value: value);
				ValidateProperty(nameof(SelectedSourceLanguage), SelectedSourceLanguage);
				_data.TargetLanguage = GetCultureInfo(value);
			}
		}

		public bool EnableCharBasedConcordanceSearch
		{
			get { return Get<bool>(nameof(EnableCharBasedConcordanceSearch)); }
			set
			{
				Set(name: nameof(EnableCharBasedConcordanceSearch), value: value);
				_data.CreateCharacterBasedIndices = value;
			}
		}

		#region Controller calls

		/// <summary>
		/// Sets a page-level error without touching attribute errors; a later successful Validate
		/// clears it.
		/// </summary>
		internal void AddPageError(string errorMessage)
		{
			PageIsNotValid = true;
			PageValidationMessage = errorMessage;
		}

		public void PostTemplateSelection(ITranslationMemory templateTm)
		{
			_data.TemplateTranslationMemory = templateTm;
			if (templateTm == null)
			{
				CreateFromPath = "";
				CanResetToDefaults = false;
			}
			else
			{
				CreateFromPath = templateTm.Name;
				CanResetToDefaults = true;
			}
			SetSelectedLanguagesFromData();
			// Assigning through the properties raises change notifications and writes the same
			// values back to _data.
			Copyright = _data.Copyright;
			EnableCharBasedConcordanceSearch = _data.CreateCharacterBasedIndices;
		}

		/// <summary>
		/// Selects the items that match _data's languages. If a culture is not in the current list,
		/// the previous selection stays and is then saved back. Example: _data says de-DE, the list
		/// lacks it, en-US is selected, so _data.SourceLanguage becomes en-US.
		/// </summary>
		private void SetSelectedLanguagesFromData()
		{
			var sourceLang = FindLanguageInfo(SourceLanguages, _data.SourceLanguage);
			if (sourceLang != null)
			{
				SelectedSourceLanguage = new ObservableCollection<LanguageItem> { sourceLang };
			}

			var targetLang = FindLanguageInfo(TargetLanguages, _data.TargetLanguage);
			if (targetLang != null)
			{
				SelectedTargetLanguage = new ObservableCollection<LanguageItem> { targetLang };
			}

			SaveSelectedLanguagesToData();
		}

		/// <summary>
		/// PostTemplateSelection(null) also nulls the template and clears CreateFromPath and the
		/// reset flag.
		/// </summary>
		private void ExecuteResetToDefaults()
		{
			_data.TemplateTranslationMemory = null;
			PostTemplateSelection(null);
		}
		#endregion Controller calls

		#region Initial setup

		/// <summary>
		/// Three cases. Languages can change with no directions: offer every language. Languages
		/// are fixed: offer only the data's pair. Languages can change with directions: offer the
		/// project's languages, with targets depending on the chosen source.
		/// </summary>
		private void SetData(IFileBasedTranslationMemoryWizardData data, ILanguageItemsProvider languageItemsProvider)
		{
			_data = data;
			// _data is already assigned, so the Location setter can write straight back into it.
			Location = _data.Location;

			CanChangeLanguages = _data.CanChangeLanguages;

			// Example: CanChangeLanguages true with an empty or null direction list gives true;
			// with any direction, or with CanChangeLanguages false, it gives false.
			ShowsAllLanguages = CanChangeLanguages &&
					 (_data.AvailableLanguageDirections == null ||
					  !_data.AvailableLanguageDirections.Any());

			if (ShowsAllLanguages)
			{
				// free to choose languages so offer all of them
				SourceLanguages = languageItemsProvider.GetAllLanguagesSorted();
				TargetLanguages = languageItemsProvider.GetAllLanguagesSorted();
				SetSelectedLanguagesFromData();
			}
			else if (!CanChangeLanguages)
			{
				// Dereferences both data languages, so a fixed-language wizard needs them
				// non-null. The selection in this branch comes from PostTemplateSelection below.
				SourceLanguages = new List<LanguageItem>() { _languageItemsProviderFromDirection.GetLanguageInfo(_data.SourceLanguage.Name) };

				TargetLanguages = new List<LanguageItem>() { _languageItemsProviderFromDirection.GetLanguageInfo(_data.TargetLanguage.Name) };
			}
			else
			{
				// The target list is built for the source that was found, which may be null when
				// the data's source is not among the directions.
				LanguageItem sourceLang = SetSourceLanguagesFromProject();
				SetTargetLanguagesFromProject(sourceLang);
			}

			PostTemplateSelection(data.TemplateTranslationMemory); // fire here to propagate setup if some values are set
			CanResetToDefaults = false; // there is no point resetting here
			// Setters above call ValidateProperty, which can record errors such as an empty name.
			// Clearing them keeps the page from opening with error messages.
			ClearErrors();
		}

		private LanguageItem SetSourceLanguagesFromProject()
		{
			SourceLanguages = _languageItemsProviderFromDirection.GetLanguageInfoList(
				_languageItemsProviderFromDirection.GetSourceLanguagesFromData(_data.AvailableLanguageDirections));
			var sourceLang = FindLanguageInfo(SourceLanguages, _data.SourceLanguage);
			// No match yields an empty selection, which Required and ValidateSourceLanguage flag.
			SelectedSourceLanguage = sourceLang == null ?
				new ObservableCollection<LanguageItem>() :
				new ObservableCollection<LanguageItem>() { sourceLang };
			return sourceLang;
		}

		private void SetTargetLanguagesFromProject(LanguageItem sourceLang)
		{
			TargetLanguages = _languageItemsProviderFromDirection.GetLanguageInfoList(
				_languageItemsProviderFromDirection.GetTargetLanguagesFromData(
					_data.AvailableLanguageDirections, sourceLang));
			var targetLang = FindLanguageInfo(TargetLanguages, _data.TargetLanguage);

			SelectedTargetLanguage = targetLang == null ?
				new ObservableCollection<LanguageItem>() :
				new ObservableCollection<LanguageItem>() { targetLang };
		}

		#endregion // Initial setup

		#region Validation

		/// <summary>
		/// Ignores the value argument and asks the path browser instead; it succeeds when the
		/// context object is not this view model type.
		/// </summary>
		public static ValidationResult ValidateFileNameCharacters(object _, ValidationContext context)
		{
			var viewModel = context.ObjectInstance as GeneralFileBasedViewModel;
			if (viewModel == null)
			{
				return ValidationResult.Success;
			}

			IFileBasedTmPathBrowser validationHelper = viewModel.PathBrowser;

			string error;
			if (!validationHelper.ValidateFileNameCharacters(out error))
			{
				return new ValidationResult(error);
			}

			return ValidationResult.Success;
		}

		public static ValidationResult ValidateFileLocationCharacters(object _, ValidationContext context)
		{
			var viewModel = context.ObjectInstance as GeneralFileBasedViewModel;
			// An empty location succeeds here so that only the Required message appears.
			if (viewModel == null || string.IsNullOrEmpty(viewModel.Location))
			{
				return ValidationResult.Success; // Refer to 'Required' attribute
			}

			IFileBasedTmPathBrowser validationHelper = viewModel.PathBrowser;

			string error;
			if (!validationHelper.ValidateFileLocationCharacters(out error))
			{
				return new ValidationResult(error);
			}

			return ValidationResult.Success;
		}

		public static ValidationResult ValidateFilePathLength(object _, ValidationContext context)
		{
			var viewModel = context.ObjectInstance as GeneralFileBasedViewModel;
			// Skipped until both parts are present and pass their character checks, so each
			// problem yields one message and GetFullPath runs only on valid parts.
			if (viewModel == null || string.IsNullOrEmpty(viewModel.Location) || string.IsNullOrEmpty(viewModel.Name) ||
				ValidateFileNameCharacters(viewModel.Name, context) != ValidationResult.Success ||
				ValidateFileLocationCharacters(viewModel.Location, context) != ValidationResult.Success)
			{
				return ValidationResult.Success; // Refer to 'Required' attribute
			}

			string fullPath;
			try
			{
				fullPath = viewModel.PathBrowser.GetFullPath();
			}
			catch (Exception ex)
			{
				// Any exception from building the full path becomes the validation message instead
				// of propagating.
				return new ValidationResult(ex.Message);
			}

			string error;
			// The assembled path is checked by TranslationMemoryUtil, which supplies the message
			// on failure.
			if (!TranslationMemoryUtil.IsValidFileBasedTranslationMemoryPath(fullPath, out error))
			{
				return new ValidationResult(error);
			}

			return ValidationResult.Success;
		}

		/// <summary>
		/// Uses only the first item of each selection. Matching ISO codes, compared with ==, give
		/// the same-language error, which ValidateTargetLanguage also reports so both fields show
		/// it.
		/// </summary>
		public static ValidationResult ValidateSourceLanguage(object _, ValidationContext context)
		{
			var viewModel = context.ObjectInstance as GeneralFileBasedViewModel;
			if (viewModel == null)
			{
				return ValidationResult.Success;
			}

			var source = viewModel.SelectedSourceLanguage?.FirstOrDefault();
			var target = viewModel.SelectedTargetLanguage?.FirstOrDefault();

			if (source == null)
			{
				return new ValidationResult(StringResources.GeneralTranslationMemoryPropertiesControl_Error_NoSourceLanguageSelected);
			}

			if (target != null && target.IsoCode == source.IsoCode)
			{
				return new ValidationResult(StringResources.GeneralTranslationMemoryPropertiesControl_Error_SameLanguages);
			}

			return ValidationResult.Success;
		}

		public static ValidationResult ValidateTargetLanguage(object _, ValidationContext context)
		{
			var viewModel = context.ObjectInstance as GeneralFileBasedViewModel;
			if (viewModel == null)
			{
				return ValidationResult.Success;
			}

			var source = viewModel.SelectedSourceLanguage?.FirstOrDefault();
			var target = viewModel.SelectedTargetLanguage?.FirstOrDefault();

			// A missing target is reported here even though Required also applies, since an empty
			// collection may still pass Required.
			if (target == null)
			{
				return new ValidationResult(StringResources.GeneralTranslationMemoryPropertiesControl_Error_NoTargetLanguageSelected);
			}

			if (source != null && source.IsoCode == target.IsoCode)
			{
				return new ValidationResult(StringResources.GeneralTranslationMemoryPropertiesControl_Error_SameLanguages);
			}

			return ValidationResult.Success;
		}
		#endregion Validation

		#region Utility methods
		/// <summary>
		/// The first item's ISO code is resolved to a stable culture through the language registry,
		/// with the asynchronous call wrapped by LegacyAsyncHelpers.WrapAsyncCode. Null or empty
		/// input gives null.
		/// </summary>
		private CultureInfo GetCultureInfo(ObservableCollection<LanguageItem> cultureInfoList)
		{
			if (cultureInfoList == null || !cultureInfoList.Any())
			{
				return null;
			}

			return LegacyAsyncHelpers.WrapAsyncCode(
				() => Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfoAsync(cultureInfoList[0].IsoCode));
		}

		/// <summary>
		/// A null culture gives null. Otherwise the first item whose IsoCode equals the culture
		/// name ignoring case is returned, so "fr-FR" matches an item coded "fr-fr".
		/// </summary>
		private LanguageItem FindLanguageInfo(IEnumerable<LanguageItem> list, CultureInfo ci)
		{
			if (ci == null)
			{
				return null;
			}

			return list.FirstOrDefault(AreEqual(ci));
		}

		private static Func<LanguageItem, bool> AreEqual(CultureInfo cultureInfo)
		{
			return langItem => string.Equals(langItem.IsoCode, cultureInfo.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion // Utility methods

		#region Commands
		/// <summary>
		/// Bound to SelectedTargetLanguagesChangedCommand; it writes the current target selection's
		/// culture into _data.
		/// </summary>
		private void SelectedTargetLanguagesChanged()
		{
			_data.TargetLanguage = GetCultureInfo(SelectedTargetLanguage);
		}

		private void SelectedSourceLanguagesChanged()
		{
			// Only in all-languages mode does the target list follow the source, disabling the
			// target entry equal to the chosen source.
			if (ShowsAllLanguages)
			{
				UpdateLanguageItemEnabledStatus(SelectedSourceLanguage?.FirstOrDefault(), TargetLanguages);
			}

			_data.SourceLanguage = GetCultureInfo(SelectedSourceLanguage);
		}

		/// <summary>
		/// Unlike GetCultureInfo, an empty selection leaves the data language unchanged rather than
		/// nulling it.
		/// </summary>
		private void SaveSelectedLanguagesToData()
		{
			if (SelectedSourceLanguage?.FirstOrDefault() != null)
			{
				_data.SourceLanguage =
					LegacyAsyncHelpers.WrapAsyncCode(
						() =>
						Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfoAsync(
							SelectedSourceLanguage.First().IsoCode));
			}

			if (SelectedTargetLanguage?.FirstOrDefault() != null)
			{
				_data.TargetLanguage =
					LegacyAsyncHelpers.WrapAsyncCode(
						() =>
						Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfoAsync(
							SelectedTargetLanguage.First().IsoCode));
			}
		}

		private void UpdateLanguageItemEnabledStatus(LanguageItem selectedOther,
							 List<LanguageItem> processedLanguages)
		{
			// With no usable source, the target items keep their current enabled state.
			if (selectedOther == null || string.IsNullOrEmpty(selectedOther.IsoCode))
			{
				return;
			}

			// Every item is reset, so an entry disabled for an earlier source is enabled again.
			// Example: source en-US disables only en-US among the targets.
			foreach (var item in processedLanguages)
			{
				item.IsEnabled = !AreEqual(selectedOther, item);
			}
		}

		/// <summary>
		/// Case-insensitive, matching FindLanguageInfo's comparison.
		/// </summary>
		private static bool AreEqual(LanguageItem selectedOther, LanguageItem item)
		{
			return string.Equals(item.IsoCode, selectedOther.IsoCode, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion
	}
}
