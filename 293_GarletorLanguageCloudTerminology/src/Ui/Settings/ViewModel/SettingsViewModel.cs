using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.LanguageCloud.TerminologyProvider.Properties;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.ViewModel
{
	/// <summary>
	/// The provider's settings dialog: which of the account's termbases the project uses and which one
	/// terms are added to, the search kind, the fuzzy limits and how terms are recognised. On save the
	/// termbases go into the provider's address (through the project settings) and the other settings into
	/// <see cref="ProviderSettings"/>.
	/// </summary>
	public class SettingsViewModel : ViewModelBase
	{
		private const string HelpTopic = "LanguageCloudTerminologyProviderSettings";

		private readonly IProviderSettings _providerSettings;
		private readonly ITerminologyService _terminologyService;
		private readonly IAuthenticationService _loginService;
		private readonly IHelpService _helpService;
		private readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private ILanguageCloudProjectSettings _projectSettings;

		public SettingsViewModel(IProviderSettings providerSettings, ITerminologyService terminologyService,
			IAuthenticationService loginService, IHelpService helpService, ILanguageCloudProjectSettings projectSettings,
			bool isLanguageCloudProject, IMessageService messageService, IEventAggregator eventAggregator)
		{
			_providerSettings = providerSettings ?? new ProviderSettings();
			_terminologyService = terminologyService;
			_loginService = loginService;
			_helpService = helpService;
			_projectSettings = projectSettings;
			_messageService = messageService;
			_eventAggregator = eventAggregator;
			IsLanguageCloudProject = isLanguageCloudProject;

			SearchMode = _providerSettings.SearchMode;
			MinimumScore = _providerSettings.FuzzySettings.MinimumScore;
			Slop = _providerSettings.FuzzySettings.Slop;
			Similarity = _providerSettings.FuzzySettings.Similarity;
			EnableRecognitionTwoLetterTerms = _providerSettings.EnableRecognitionTwoLetterTerms;
			AllowOverlappingTerms = _providerSettings.AllowOverlappingTerms;
			ShowWithNoAvailableTranslation = _providerSettings.ShowWithNoAvailableTranslation;
		}

		/// <summary>
		/// A cloud project's termbases come with the project: they are shown, not chosen.
		/// </summary>
		public bool IsLanguageCloudProject { get; }

		public bool CanChooseTermbases => !IsLanguageCloudProject;

		public string UserName
		{
			get => Get<string>();
			private set => Set(value);
		}

		public ObservableCollection<TermbaseModel> Termbases { get; } = new ObservableCollection<TermbaseModel>();

		public IList<SearchType> SearchModes { get; } = (SearchType[])Enum.GetValues(typeof(SearchType));

		public SearchType SearchMode
		{
			get => Get<SearchType>();
			set => Set(value);
		}

		public int MinimumScore
		{
			get => Get<int>();
			set => Set(value);
		}

		public int Slop
		{
			get => Get<int>();
			set => Set(value);
		}

		public int Similarity
		{
			get => Get<int>();
			set => Set(value);
		}

		public bool EnableRecognitionTwoLetterTerms
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool AllowOverlappingTerms
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool ShowWithNoAvailableTranslation
		{
			get => Get<bool>();
			set => Set(value);
		}

		/// <summary>
		/// The settings as saved; null until <see cref="Save"/> succeeds.
		/// </summary>
		public IProviderSettings ProviderSettings { get; private set; }

		/// <summary>
		/// Shows the signed-in user and the account's termbases, marked as the project uses them.
		/// </summary>
		public void SetProjectSettings(ILanguageCloudProjectSettings projectSettings)
		{
			_projectSettings = projectSettings;
			UserName = _loginService.UserName;

			foreach (var termbase in Termbases)
			{
				termbase.PropertyChanged -= OnTermbaseChanged;
			}

			Termbases.Clear();
			var defaultTermbaseId = _projectSettings.DefaultTermbase?.Id;
			foreach (var termbase in _terminologyService.GetTermbases())
			{
				var model = new TermbaseModel
				{
					Id = termbase.Id,
					Name = termbase.Name,
					TenantId = termbase.TenantId,
					CanShare = termbase.Permissions != null && termbase.Permissions.Contains(TermbasePermission.SHARE),
					IsUsed = _projectSettings.TermbaseIsUsed(termbase.Id),
					IsDefault = termbase.Id == defaultTermbaseId
				};
				model.PropertyChanged += OnTermbaseChanged;
				Termbases.Add(model);
			}
		}

		/// <summary>
		/// Keeps the settings when at least one termbase is used: false, with a warning, otherwise.
		/// </summary>
		public bool Save()
		{
			if (!Termbases.Any(t => t.IsUsed))
			{
				_messageService.ShowWarning(Resources.LanguageCloudError_NoUpdateableTermbaseSelected, Resources.LCTerminologyProviderName);
				return false;
			}

			if (!Termbases.Any(t => t.IsDefault))
			{
				Termbases.First(t => t.IsUsed).IsDefault = true;
			}

			_providerSettings.SearchMode = SearchMode;
			_providerSettings.FuzzySettings = new FuzzySettings { MinimumScore = MinimumScore, Slop = Slop, Similarity = Similarity };
			_providerSettings.EnableRecognitionTwoLetterTerms = EnableRecognitionTwoLetterTerms;
			_providerSettings.AllowOverlappingTerms = AllowOverlappingTerms;
			_providerSettings.ShowWithNoAvailableTranslation = ShowWithNoAvailableTranslation;
			_providerSettings.User = _loginService.UserName;

			// The used termbases go first, the default one before the others.
			_projectSettings.SyncTermbases(Termbases.OrderByDescending(t => t.IsUsed).ThenByDescending(t => t.IsDefault).ToList());
			ProviderSettings = _providerSettings;
			_eventAggregator.Publish(new LcTermbasesListModifiedEvent());
			return true;
		}

		public void ShowHelp()
		{
			_helpService.ShowContextHelp(HelpTopic);
		}

		/// <summary>
		/// One default termbase at a time, and only among the used ones.
		/// </summary>
		private void OnTermbaseChanged(object sender, PropertyChangedEventArgs e)
		{
			var changed = (TermbaseModel)sender;
			if (e.PropertyName == nameof(TermbaseModel.IsDefault) && changed.IsDefault)
			{
				changed.IsUsed = true;
				foreach (var other in Termbases.Where(t => t != changed && t.IsDefault))
				{
					other.IsDefault = false;
				}
			}
			else if (e.PropertyName == nameof(TermbaseModel.IsUsed) && !changed.IsUsed)
			{
				changed.IsDefault = false;
			}
		}
	}
}
