/*
 * Wizard page that chooses where project packages are created and how the project is divided into
 * packages. OnShow copies the shared wizard model into bindable properties and picks word or
 * character wording from the project's source language. Submit checks the chosen folder, then
 * UpdateData writes the values back to the model and re-splits packages when needed. The _back
 * flag set in OnShow is read by Submit, so OnShow must run before Submit.
 */
using System.Windows.Input;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using static Garletor.TranslationStudio.Packaging.StringResources;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	public class OptionsViewModel : AbstractWizardPageViewModel<ICreateProjectPackageWizardData>
	{
		private readonly ISinglePathSelector _pathSelector;
		private readonly IMessageService _messageService;
		private readonly IDirectory _directory;
		private readonly IPath _path;
		/// <summary>
		/// True when the page was reached by navigating backward. Submit passes its negation to
		/// UpdateData as the initial shouldSplit, so arriving forward always re-splits, while
		/// returning from a later page re-splits only if an option changed.
		/// </summary>
		private bool _back = false;

		public OptionsViewModel(ISinglePathSelector commonPathsWrapper, IMessageService messageService, IDirectory directory, IPath path, IIconsProvider iconsProvider)
		{
			PageTitle = CreateProjectpackageWizard_OptionsPage_Name;
			PageDescription = CreateProjectpackageWizard_OptionsPage_Description;
			Icon = (System.Windows.Media.ImageSource)iconsProvider.PackageIcons[ActionNames.Create_Project_Package.ToString()]; 

			OpenLocationsCommand = new RelayCommand(LocationButtonClicked);

			_pathSelector = commonPathsWrapper;
			_messageService = messageService;
			_directory = directory;
			_path = path;
		}

		public override string HelpId => "Create_Project_Package_Wizard_Project_Package_Options";

		public ICommand OpenLocationsCommand { get; }

		public string Location
		{
			get { return Get(() => Location); }
			set { Set(() => Location, value); }
		}

		public bool CreateOnePackageChecked
		{
			get { return Get(() => CreateOnePackageChecked); }
			set 
			{ 
				// Choosing one package clears the three limit checkboxes. Setting false does not
				// restore them.
				Set(() => CreateOnePackageChecked, value);
				if (value)
				{
					MaximumWordCountSelected = false;
					MaximumNotTranslatedSelected = false;
					MaximumNotReviewedSelected = false;
				}
			}
		}

		/// <summary>
		/// UpdateData reads this flag, not CreateOnePackageChecked, to decide whether the limit
		/// values are written back to the model.
		/// </summary>
		public bool CreateMultiplePackagesChecked
		{
			get { return Get(() => CreateMultiplePackagesChecked); }
			set { Set(() => CreateMultiplePackagesChecked, value); }
		}

		public string WordsLabel 
		{ 
			get { return Get(() => WordsLabel); }
			set { Set(() => WordsLabel, value); }
		}

		public string MaximumWordCountText 
		{
			get { return Get(() => MaximumWordCountText); }
			set { Set(() => MaximumWordCountText, value); }
		}

		public bool MaximumWordCountSelected
		{
			get { return Get(() => MaximumWordCountSelected); }
			set { Set(() => MaximumWordCountSelected, value); }
		}

		public int WordCountValue
		{
			get { return Get(() => WordCountValue); }
			set { Set(() => WordCountValue, value); }
		}

		public string MaximumNotTranslatedText
		{
			get { return Get(() => MaximumNotTranslatedText); }
			set { Set(() => MaximumNotTranslatedText, value); }
		}

		public bool MaximumNotTranslatedSelected
		{
			get { return Get(() => MaximumNotTranslatedSelected); }
			set { Set(() => MaximumNotTranslatedSelected, value); }
		}

		public int NotTranslatedValue
		{
			get { return Get(() => NotTranslatedValue); }
			set { Set(() => NotTranslatedValue, value); }
		}

		public string MaximumNotReviewedText
		{
			get { return Get(() => MaximumNotReviewedText); }
			set { Set(() => MaximumNotReviewedText, value); }
		}

		public bool MaximumNotReviewedSelected
		{
			get { return Get(() => MaximumNotReviewedSelected); }
			set { Set(() => MaximumNotReviewedSelected, value); }
		}
		public int NotReviewedValue
		{
			get { return Get(() => NotReviewedValue); }
			set { Set(() => NotReviewedValue, value); }
		}

		private void LocationButtonClicked()
		{
			// The browser starts at the current Location; an empty or null result keeps the
			// current Location.
			string location = _pathSelector.BrowseCreateProjectPackagesFolder(Location);
			if (!string.IsNullOrEmpty(location))
			{
				Location = location;
			}
		}

		public override void OnShow(bool navigatesForward)
		{
			base.OnShow(navigatesForward);
			_back = !navigatesForward;

			// An empty or null model folder falls back to the default projects location.
			Location = string.IsNullOrEmpty(_model.TargetFolder) ? CommonPaths.DefaultProjectsLocation : _model.TargetFolder;
			WordCountValue = _model.MaxWords;
			NotTranslatedValue = _model.MaxUntranslatedWords;
			NotReviewedValue = _model.MaxUnreviewedWords;
			MaximumNotTranslatedSelected = _model.MaxUntranslatedWordsEnabled;
			MaximumNotReviewedSelected = _model.MaxUnreviewedWordsEnabled;
			MaximumWordCountSelected = _model.MaxWordsEnabled;

			// The limit flags are loaded above, before this line. When the model's split option is
			// not SplitByMaxWords, this setter clears those three flags again, so the page shows
			// them unchecked. The model keeps its stored limits.
			CreateOnePackageChecked = _model.SplitOptions != ProjectPackageSplitOptions.SplitByMaxWords;
			CreateMultiplePackagesChecked = _model.SplitOptions == ProjectPackageSplitOptions.SplitByMaxWords;

			// Character-counting source languages change only the four labels; the numeric values
			// are the same fields either way.
			if (_model.Project.SourceLanguage.UsesCharacterCounts)
			{
				MaximumWordCountText = CreateProjectPackageWizard_OptionsPage_MaxPackageWordCountCheckBox_Characters;
				MaximumNotTranslatedText = CreateProjectPackageWizard_OptionsPage_MaxUntranslatedPackageWordCountCheckBox_Characters;
				MaximumNotReviewedText = CreateProjectPackageWizard_OptionsPage_MaxUnreviewedPackageWordCountCheckBox_Characters;
				WordsLabel = CreateProjectPackageWizard_OptionsPage_WordsLabel_Characters;
			}
			else
			{
				MaximumWordCountText = CreateProjectPackageWizard_OptionsPage_MaxPackageWordCountCheckBox_Words;
				MaximumNotTranslatedText = CreateProjectPackageWizard_OptionsPage_MaxUntranslatedPackageWordCountCheckBox_Words;
				MaximumNotReviewedText = CreateProjectPackageWizard_OptionsPage_MaxUnreviewedPackageWordCountCheckBox_Words;
				WordsLabel = CreateProjectPackageWizard_OptionsPage_WordsLabel_Words;
			}
		}

		public override bool Submit()
		{
			// Checks run in order: empty, invalid characters, then missing folder. The first
			// failure shows an error and returns false, so the page stays open and the model is
			// not touched.
			if (string.IsNullOrEmpty(Location))
			{
				_messageService.ShowError(StringResources.CreateProjectpackageWizard_OptionsPage_SelectTargetFolder);
				return false;
			}

			if (Location.IndexOfAny(_path.GetInvalidPathChars()) != -1)
			{
				_messageService.ShowError(StringResources.CreateProjectpackageWizard_OptionsPage_TargetFolderInvalid);
				return false;
			}

			// GetFullPath runs only after the invalid-character check. UpdateData stores the same
			// full path, so the model gets the folder checked here.
			if (!_directory.Exists(_path.GetFullPath(Location)))
			{
				_messageService.ShowError(StringResources.CreateProjectpackageWizard_OptionsPage_TargetFolderMissing);
				return false;
			}

			UpdateData(!_back);
			return true;
		}

		private void UpdateData(bool shouldSplit)
		{
			_model.TargetFolder = _path.GetFullPath(Location);

			// Any state other than one package maps to SplitByMaxWords.
			ProjectPackageSplitOptions splitOptions = CreateOnePackageChecked ? ProjectPackageSplitOptions.SplitToOnePackage : ProjectPackageSplitOptions.SplitByMaxWords;
			// Example: the model holds SplitToOnePackage and the user picked multiple packages, so
			// the options differ and packages are re-split.
			if (_model.SplitOptions != splitOptions)
			{
				// No need to compare further - SplitIntoPackages will be called anyway
				shouldSplit = true; 
			}
			// same split option, could be changed though
			else if (_model.SplitOptions == ProjectPackageSplitOptions.SplitByMaxWords)
			{
				// A value counts as changed only when its limit is enabled. Example: MaxWords 5000
				// and WordCountValue 6000 with the checkbox off on both sides does not force a
				// re-split.
				if (_model.MaxWordsEnabled != MaximumWordCountSelected ||
					(MaximumWordCountSelected && _model.MaxWords != WordCountValue) ||
					_model.MaxUntranslatedWordsEnabled != MaximumNotTranslatedSelected ||
					(MaximumNotTranslatedSelected && _model.MaxUntranslatedWords != NotTranslatedValue) ||
					_model.MaxUnreviewedWordsEnabled != MaximumNotReviewedSelected ||
					(MaximumNotReviewedSelected && _model.MaxUnreviewedWords != NotReviewedValue))
				{
					shouldSplit = true; // We need to recreate packages..
				}
			}
			// Assigned only after the comparison above, which needs the old option.
			_model.SplitOptions = splitOptions;

			// With one package, the limits already in the model stay as they were.
			if (CreateMultiplePackagesChecked)
			{
				_model.MaxWordsEnabled = MaximumWordCountSelected;
				_model.MaxWords = WordCountValue;

				_model.MaxUntranslatedWordsEnabled = MaximumNotTranslatedSelected;
				_model.MaxUntranslatedWords = NotTranslatedValue;

				_model.MaxUnreviewedWordsEnabled = MaximumNotReviewedSelected;
				_model.MaxUnreviewedWords = NotReviewedValue;
			}

			// the user might have changed the wizard settings and gone back so we need to recreate the packages with the new settings
			if (shouldSplit)
			{
				// The oversized check follows a fresh split only. The message is informational,
				// and Submit still returns true.
				_model.SplitIntoPackages();

				// check if there are any oversized packages
				if (_model.HasOversizedPackages())
				{
					if (_model.Project.SourceLanguage.UsesCharacterCounts)
					{
						_messageService.ShowInformation(CreateProjectPackageWizard_OptionsPage_OversizedPackagesCharacters);
					}
					else
					{
						_messageService.ShowInformation(CreateProjectPackageWizard_OptionsPage_OversizedPackagesWords);
					}
				}
			}
			// Runs on every successful Submit, even when no re-split happened.
			_model.EnsureUniquePackageNames();
		}
	}
}
