using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels
{
	/// <summary>
	/// Cloud page of the termbase wizard: one row per local termbase, each placed in a cloud folder where the user may
	/// create termbases; on finish the rows become the termbases the migration job creates.
	/// </summary>
	public class CloudTermbasesViewModel : ValidationViewModelBase
	{
		private readonly ITermbaseMigrationWizardData _data;
		private readonly ILCDataProviders _dataProviders;
		private readonly IEntitlements _entitlements;
		private readonly IProcessStarter _processStarter;
		private readonly ICloudImportSettingsDialog _importSettingsDialog;
		private readonly ILogger _logger;

		public CloudTermbasesViewModel(ITermbaseMigrationWizardData data, ILCDataProviders dataProviders, IEntitlements entitlements,
			IProcessStarter processStarter, ICloudImportSettingsDialog importSettingsDialog, ILogger logger)
		{
			_data = data;
			_dataProviders = dataProviders;
			_entitlements = entitlements;
			_processStarter = processStarter;
			_importSettingsDialog = importSettingsDialog;
			_logger = logger;
			RefreshLocationsDelegateCommand = new DelegateCommand(async () => await RefreshLocationsAsync());
			OpenImportSettingsDialogCommand = new RelayCommand<CloudTermbaseGridViewModel>(OpenImportSettingsDialog);
		}

		public DelegateCommand RefreshLocationsDelegateCommand { get; }

		public RelayCommand<CloudTermbaseGridViewModel> OpenImportSettingsDialogCommand { get; }

		public IList<CloudTermbaseGridViewModel> CloudTermbases => _data.TermbaseMigration.CloudTermbases;

		/// <summary>
		/// A row for each local termbase chosen; the rows of termbases still chosen keep what the user set.
		/// </summary>
		public void LoadGridData()
		{
			var migration = _data.TermbaseMigration;
			foreach (var row in migration.CloudTermbases.Where(r => !migration.LocalSourceFiles.Contains(r.LocalTermbase)).ToList())
			{
				migration.CloudTermbases.Remove(row);
			}
			foreach (var localTermbase in migration.LocalSourceFiles.Where(s => migration.CloudTermbases.All(r => r.LocalTermbase != s)))
			{
				migration.CloudTermbases.Add(new CloudTermbaseGridViewModel(localTermbase, new GridLocationViewModel(_entitlements, _data.UriHelper, _processStarter,
					migration.Locations, new Dictionary<string, string> { { Constants.PermissionCreateTermbase, StringResources.MigrateLocalTbsToCloudWizard_CloudTermbasePage_LocationPermissionValidation } })));
			}
		}

		public async Task LoadAsync()
		{
			await RefreshLocationsAsync();
			ClearErrors();
		}

		/// <summary>
		/// Lists the cloud folders where termbases may be created; each row keeps its pick when the list still has it.
		/// </summary>
		public async Task RefreshLocationsAsync()
		{
			try
			{
				var locations = await _dataProviders.FolderProvider.GetFolders(new List<string> { Constants.PermissionCreateTermbase });
				_data.TermbaseMigration.Locations = locations;
				foreach (var row in CloudTermbases)
				{
					row.LocationViewModel.SaveOldSelection();
					row.LocationViewModel.Locations = locations.Item1;
					row.LocationViewModel.LocationsCache = locations.Item2;
					row.LocationViewModel.RestoreOldSelection();
				}
			}
			catch (Exception e)
			{
				_logger.LogError(e, "Error fetching locations");
				foreach (var row in CloudTermbases)
				{
					row.LocationViewModel.ShowTimedLocationErrorMessage = true;
				}
			}
		}

		public void OpenImportSettingsDialog(CloudTermbaseGridViewModel row)
		{
			_importSettingsDialog.ShowDialog(new CloudTermbasesImportSettingsViewModel(row));
		}

		/// <summary>
		/// Every row is validated, so all rows show their errors at once.
		/// </summary>
		public override bool Validate()
		{
			var valid = base.Validate();
			foreach (var row in CloudTermbases)
			{
				valid &= row.Validate();
			}
			return valid;
		}

		public override void ClearErrors()
		{
			foreach (var row in CloudTermbases)
			{
				row.ClearErrors();
			}
			base.ClearErrors();
		}

		/// <summary>
		/// False, leaving the termbases to migrate as they were, when a row is not valid.
		/// </summary>
		public bool Finish()
		{
			if (!Validate())
			{
				return false;
			}
			_data.TermbaseMigration.CloudTermbaseData = CloudTermbases.Select(row => new CloudTermbaseData
			{
				Name = row.Name,
				LocalPath = row.LocalTermbase.FileName,
				Description = row.Description,
				Copyright = row.Copyright,
				LocationId = row.LocationViewModel.SelectedLocation.Id,
				Definition = row.FieldsDefinition,
				Languages = row.LocalTermbase.AllLanguages.Select(l => l.Locale.Name).ToList(),
				Provider = row.LocalTermbase.Provider
			}).ToList();
			return true;
		}
	}
}
