using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Caching;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Terms;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.LanguageCloud.TerminologyProvider
{
	/// <summary>
	/// The termbase viewer of the cloud terminology provider: the cloud's own termbase page in a web view,
	/// where terms are shown, added and edited (and saved or discarded by the page).
	/// </summary>
	public class LanguageCloudTerminologyProviderViewerWinFormsUI : ITerminologyProviderViewerWinFormsUI
	{
		private readonly ILoggerFactory _loggerFactory;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IApiContext _apiContext;
		private readonly IMessageService _messageService;
		private readonly ITelemetryService _telemetryService;
		private readonly IProjectManagementService _projectManagementService;

		private LanguageCloudTerminologyProvider _provider;
		private ITermsViewModel _termsViewModel;
		// The WPF page, held by its platform interface so that the class loads where WPF doesn't (Mono).
		private IInternalUIControl _termsViewer;
		private Entry _selectedTerm;

		public LanguageCloudTerminologyProviderViewerWinFormsUI(ILoggerFactory loggerFactory, ILanguageCloudService languageCloudService,
			ILanguageCloudUriHelper uriHelper, IApiContext apiContext, IMessageService messageService, ITelemetryService telemetryService,
			IProjectManagementService projectManagementService)
		{
			_loggerFactory = loggerFactory;
			_languageCloudService = languageCloudService;
			_uriHelper = uriHelper;
			_apiContext = apiContext;
			_messageService = messageService;
			_telemetryService = telemetryService;
			_projectManagementService = projectManagementService;
		}

		public event EventHandler TermChanged;

		public event EventHandler<EntryEventArgs> SelectedTermChanged;

		public bool Initialized { get; private set; }

		/// <summary>
		/// The page keeps its own edits; the viewer has none open.
		/// </summary>
		public bool IsEditing => false;

		public bool CanAddTerm => Initialized && _provider.ProjectSettings.DefaultTermbase != null;

		public IInternalUIControl Control => _termsViewer;

		public Entry SelectedTerm
		{
			get => _selectedTerm;
			set
			{
				_selectedTerm = value;
				SelectedTermChanged?.Invoke(this, new EntryEventArgs(value));
			}
		}

		public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
		{
			return LanguageCloudTerminologyProvider.SupportsUri(terminologyProviderUri);
		}

		public void Initialize(ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target)
		{
			if (Initialized)
			{
				return;
			}

			_provider = (LanguageCloudTerminologyProvider)terminologyProvider;
			_provider.ProjectSettings.SetActiveLanguages(source, target);
			var authenticationService = new AuthenticationService(new PersistenceService(_loggerFactory.CreateLogger<PersistenceService>()),
				_languageCloudService, _uriHelper, _loggerFactory.CreateLogger<AuthenticationService>(), _projectManagementService);
			var navigationService = new TermbaseNavigationService(_provider.ProjectSettings, _provider.ProviderSettings, _apiContext,
				_messageService, authenticationService);
			_termsViewModel = new TermsViewModel(navigationService, new AuthorizationService(_apiContext, new LoginGeneratorsHelper()),
				_telemetryService, _provider.ProviderSettings, _provider.ProjectSettings);
			_termsViewer = new TermsViewer(_termsViewModel, authenticationService, _loggerFactory.CreateLogger<TermsViewer>());
			Initialized = true;
		}

		public void Release()
		{
			_termsViewer?.Dispose();
			_termsViewer = null;
			Initialized = false;
		}

		public void JumpToTerm(Entry entry)
		{
			((TermsViewer)_termsViewer).JumpToTerm(entry);
			SelectedTerm = entry;
		}

		public void AddTerm(string source, string target)
		{
			((TermsViewer)_termsViewer).AddTerm(source, target);
		}

		/// <summary>
		/// The page edits the term it shows.
		/// </summary>
		public void EditTerm(Entry term)
		{
			JumpToTerm(term);
		}

		public void AddAndEditTerm(Entry term, string source, string target)
		{
			((TermsViewer)_termsViewer).AddAndEditTerm(term, source, target);
		}

		/// <summary>
		/// Leaving the term's page discards what was not saved in it.
		/// </summary>
		public void CancelTerm()
		{
			_termsViewModel.HandleUserChanged();
			_termsViewModel.NavigateToDefaultTermbase();
		}

		/// <summary>
		/// The page has saved the term: lookups are asked of the cloud again, and listeners hear of it.
		/// </summary>
		public void SaveTerm()
		{
			CacheProvider.Instance.ResetTermMatchCache("Term saved");
			TermChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
