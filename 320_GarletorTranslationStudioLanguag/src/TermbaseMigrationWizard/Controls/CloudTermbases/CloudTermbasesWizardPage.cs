/*
 * Builds the cloud page lazily. The first GetControl call resolves a logger, builds the cloud data
 * providers and a BFF client from the wizard's API client builder, and reads the user's
 * permissions to set the customer-management entitlement. It then binds the view to a new view
 * model over the shared wizard data, and later calls return the same view. OnShow resyncs the rows
 * and folders on every showing, and OnFinish passes validation and the migration data to the view
 * model.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.Views;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases
{
	/// <summary>
	/// Wizard page where each chosen local termbase gets its cloud name, description and folder; its view and view
	/// model are built on the first GetControl call.
	/// </summary>
	internal class CloudTermbasesWizardPage : AbstractInternalWizardPage<ITermbaseMigrationWizardData>
	{
		private CloudTermbasesView _view;
		private CloudTermbasesViewModel _viewModel;

		public override IWizardControl GetControl()
		{
			if (_view == null)
			{
				var logger = StudioPluginManager.Resolve<ILoggerFactory>().CreateLogger<CloudTermbasesWizardPage>();
				var apiClientBuilder = Site.Data.ApiClientBuilder;
				var dataProviders = new LCDataProvidersBuilder().Build(apiClientBuilder, new CloudExceptionParser(logger), GlobalServices.Context.GetService<IMessageService>());
				var bffService = apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
				// The page waits here until the permissions call returns. Only
				// AllowCustomerManagement is carried into the entitlements.
				var permissions = Task.Run(() => bffService.GetPermissionsAsync()).Result;
				var entitlements = new Entitlements { AllowCustomerManagement = permissions.AllowCustomerManagement };
				_viewModel = new CloudTermbasesViewModel(Site.Data, dataProviders, entitlements, new Notifications.ProcessStarter(),
					new CloudImportSettingsDialog(), logger);
				_view = new CloudTermbasesView { DataContext = _viewModel };
			}

			return _view;
		}

		/// <summary>
		/// The rows follow the local page's choice each time the page is shown; the folders load in the background.
		/// </summary>
		public override void OnShow(bool first, bool back)
		{
			// Needs GetControl to have run, because _viewModel is only built there. Rows are
			// synced first so the folder refresh reaches every current row. LoadAsync is not
			// awaited, so the page shows before the folders arrive.
			_viewModel.LoadGridData();
			_viewModel.LoadAsync();
		}

		public override bool OnNext()
		{
			// Nothing is checked here; the rows are validated on finish.
			return true;
		}

		public override bool OnFinish()
		{
			return _viewModel.Finish();
		}

		public override void Dispose()
		{
			// Dropping both makes a later GetControl build a fresh view and view model.
			_viewModel = null;
			_view = null;
		}
	}
}
