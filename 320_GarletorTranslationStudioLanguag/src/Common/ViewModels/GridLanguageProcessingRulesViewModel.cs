using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// The language processing rule picker of one grid row: lists the cloud's language processing rules of the row's location and keeps
	/// the user's pick across a refresh of the list.
	/// </summary>
	public class GridLanguageProcessingRulesViewModel : ValidationViewModelBase
	{
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IProcessStarter _processStarter;
		private string _locationId;
		private string _lastSelectedLanguageProcessingRuleId;

		public GridLanguageProcessingRulesViewModel(List<LanguageProcessingRule> rules, ILanguageCloudUriHelper uriHelper, IProcessStarter processStarter)
		{
			_uriHelper = uriHelper;
			_processStarter = processStarter;
			NewItemDelegateCommand = new DelegateCommand(() => _processStarter.StartBrowser(_uriHelper.GetLocalizedWebpage("resources/language-processing-rules/new")));
			LanguageProcessingRulesCache = rules;
			LanguageProcessingRules = new ObservableCollection<LanguageProcessingRule>();
		}

		public DelegateCommand NewItemDelegateCommand { get; }

		/// <summary>
		/// Every language processing rule of the account, whatever its location.
		/// </summary>
		public List<LanguageProcessingRule> LanguageProcessingRulesCache { get; private set; }

		/// <summary>
		/// The language processing rules of the selected location.
		/// </summary>
		public ObservableCollection<LanguageProcessingRule> LanguageProcessingRules
		{
			get => Get(() => LanguageProcessingRules);
			private set => Set(() => LanguageProcessingRules, value);
		}

		[Required(ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_LanguageProcessingRuleIsRequired")]
		public LanguageProcessingRule SelectedLanguageProcessingRule
		{
			get => Get(() => SelectedLanguageProcessingRule);
			set => Set(() => SelectedLanguageProcessingRule, value);
		}

		public bool ShowTimedLanguageProcessingRuleErrorMessage
		{
			get => Get(() => ShowTimedLanguageProcessingRuleErrorMessage);
			set => Set(() => ShowTimedLanguageProcessingRuleErrorMessage, value);
		}

		public void SaveOldSelection()
		{
			_lastSelectedLanguageProcessingRuleId = SelectedLanguageProcessingRule?.Id;
		}

		/// <summary>
		/// Takes a new list of the account's language processing rules; the pick made before the refresh stays when the list
		/// still has it.
		/// </summary>
		public void RefreshItems(List<LanguageProcessingRule> rules)
		{
			SaveOldSelection();
			LanguageProcessingRulesCache = rules;
			Filter();
		}

		/// <summary>
		/// Lists the language processing rules of the newly selected location; a pick of another location's rule goes.
		/// </summary>
		public void LocationChanged(Location location)
		{
			SaveOldSelection();
			_locationId = location?.Id;
			Filter();
		}

		private void Filter()
		{
			LanguageProcessingRules = new ObservableCollection<LanguageProcessingRule>((LanguageProcessingRulesCache ?? new List<LanguageProcessingRule>())
				.Where(t => _locationId != null && string.Equals(t.LocationId, _locationId, System.StringComparison.OrdinalIgnoreCase)));
			SelectedLanguageProcessingRule = LanguageProcessingRules.FirstOrDefault(t => t.Id == _lastSelectedLanguageProcessingRuleId);
		}
	}
}
