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
	/// The field template picker of one grid row: lists the cloud's field templates of the row's location and keeps
	/// the user's pick across a refresh of the list.
	/// </summary>
	public class GridFieldTemplatesViewModel : ValidationViewModelBase
	{
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IProcessStarter _processStarter;
		private string _locationId;
		private string _lastSelectedFieldTemplateId;

		public GridFieldTemplatesViewModel(List<FieldTemplate> fieldTemplates, ILanguageCloudUriHelper uriHelper, IProcessStarter processStarter)
		{
			_uriHelper = uriHelper;
			_processStarter = processStarter;
			NewItemDelegateCommand = new DelegateCommand(() => _processStarter.StartBrowser(_uriHelper.GetLocalizedWebpage("resources/field-templates/new")));
			FieldTemplatesCache = fieldTemplates;
			FieldTemplates = new ObservableCollection<FieldTemplate>();
		}

		public DelegateCommand NewItemDelegateCommand { get; }

		/// <summary>
		/// Every field template of the account, whatever its location.
		/// </summary>
		public List<FieldTemplate> FieldTemplatesCache { get; private set; }

		/// <summary>
		/// The field templates of the selected location.
		/// </summary>
		public ObservableCollection<FieldTemplate> FieldTemplates
		{
			get => Get(() => FieldTemplates);
			private set => Set(() => FieldTemplates, value);
		}

		[Required(ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_FieldTemplateIsRequired")]
		public FieldTemplate SelectedFieldTemplate
		{
			get => Get(() => SelectedFieldTemplate);
			set => Set(() => SelectedFieldTemplate, value);
		}

		public bool ShowTimedFieldTemplateErrorMessage
		{
			get => Get(() => ShowTimedFieldTemplateErrorMessage);
			set => Set(() => ShowTimedFieldTemplateErrorMessage, value);
		}

		public void SaveOldSelection()
		{
			_lastSelectedFieldTemplateId = SelectedFieldTemplate?.Id;
		}

		/// <summary>
		/// Takes a new list of the account's field templates; the pick made before the refresh stays when the list
		/// still has it.
		/// </summary>
		public void RefreshItems(List<FieldTemplate> fieldTemplates)
		{
			SaveOldSelection();
			FieldTemplatesCache = fieldTemplates;
			Filter();
		}

		/// <summary>
		/// Lists the field templates of the newly selected location; a pick of another location's template goes.
		/// </summary>
		public void LocationChanged(Location location)
		{
			SaveOldSelection();
			_locationId = location?.Id;
			Filter();
		}

		private void Filter()
		{
			FieldTemplates = new ObservableCollection<FieldTemplate>((FieldTemplatesCache ?? new List<FieldTemplate>())
				.Where(t => _locationId != null && string.Equals(t.LocationId, _locationId, System.StringComparison.OrdinalIgnoreCase)));
			SelectedFieldTemplate = FieldTemplates.FirstOrDefault(t => t.Id == _lastSelectedFieldTemplateId);
		}
	}
}
