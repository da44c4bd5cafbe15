/*
 * Builds the return-package wizard from the caller's data, first copying any custom data from the
 * packaging detail onto it, since every page reads that one shared object. Pages are added in a
 * fixed order: leading third-party pages, optional verification and verification-results pages,
 * file selection, options (skipped for GroupShare projects), trailing third-party pages, then
 * processing. For published projects the factory subscribes one handler to both the Canceled and
 * Finished events; it resumes the server synchronization thread, unsubscribes itself and clears
 * the stored wizard and data.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    internal class CreateReturnPackageWizardFactory : ICreateReturnPackageWizardFactory
	{
		/// <summary>
		/// Set in CreateWizard and read again by the finish/cancel handler, which resets it to
		/// null; for unpublished projects nothing clears it.
		/// </summary>
		private ICreateReturnPackageWizardData _wizardData;
		private IWizard<ICreateReturnPackageWizardData> _wizard;

		private readonly IWizardBuilderFactory _wizardBuilderFactory;
		private readonly IServerProjectService _serverProjectService;

		public CreateReturnPackageWizardFactory(IWizardBuilderFactory wizardBuilderFactory, IServerProjectService serverProjectService)
		{
			_wizardBuilderFactory = wizardBuilderFactory;
			_serverProjectService = serverProjectService;
		}
		public IWizard<ICreateReturnPackageWizardData> CreateWizard(ICreateReturnPackageWizardData data, PackagingWizardDetail packagingWizardDetail)
		{
			// Must run before the verification check below, which reads _wizardData rather than
			// data.
			SetWizardData(data, packagingWizardDetail?.CustomData);

			var wizardSettings = new WizardSettings
			{
				Width = 650,
				Height = 500,
				MinWidth = 650,
				MinHeight = 500,
				WizardIcon = ImageResources.CreateReturnPackage_Icon.ToImageSource()
			};

			var wizardBuilder = _wizardBuilderFactory.GetWizardBuilder<ICreateReturnPackageWizardData>();
			wizardBuilder.BuildWizardScreenWithProgressHeader(wizardSettings, false);

			// Third-party FirstPages precede every built-in page; a null detail or null list adds
			// nothing.
			AddThirdPartyPages(packagingWizardDetail?.FirstPages, wizardBuilder);

			// Verification and its results page are added as a pair, ahead of file selection.
			if (_wizardData.RunVerificationBeforeReturningPackage)
			{
				wizardBuilder.AddPage(new WizardPageReference<ICreateReturnPackageWizardData, VerificationWizardPage>(
						"CreateReturnPackageWizard_VerificationPage",
						StringResources.CreateReturnPackageWizard_VerificationPage_Title,
						StringResources.CreateReturnPackageWizard_VerificationPage_SubTitle,
						ImageResources.CreateReturnPackage_Icon,
						"Create_Return_Package_Wizard_Verification"))
					.AddPage(new WizardPageReference<ICreateReturnPackageWizardData, VerificationResultsWizardPage>(
						"CreateReturnPackageWizard_VerificationResultsPage",
						StringResources.CreateReturnPackageWizard_VerificationResultsPage_Title,
						StringResources.CreateReturnPackageWizard_VerificationResultsPage_SubTitle,
						ImageResources.CreateReturnPackage_Icon,
						"Create_Return_Package_Wizard_Verification_Results"));
			}

			wizardBuilder.AddPage(new WizardPageReference<ICreateReturnPackageWizardData, FilesWizardPage>(
					"CreateReturnPackageWizard_FilesPage",
					StringResources.CreateReturnPackageWizard_FileSelectionPage_Title,
					StringResources.CreateReturnPackageWizard_FileSelectionPage_SubTitle,
					ImageResources.CreateReturnPackage_Icon,
					"Create_Return_Package_Wizard_Select_Files"));

			// GroupShare projects get no options page.
			if (data.Project.ProjectType != ProjectType.GroupShare)
			{
				wizardBuilder.AddPage(
					new WizardPageReference<ICreateReturnPackageWizardData, OptionsWizardPage>(
						"CreateReturnPackageWizard_OptionsPage",
						StringResources.CreateReturnPackageWizard_OptionsPage_Name,
						StringResources.CreateReturnPackageWizard_OptionsPage_Description,
						ImageResources.CreateReturnPackage_Icon,
						"Create_Return_Package_Wizard_Return_Package_Options"));
			}

			// Trailing third-party pages go after options but before processing, so processing is
			// always the last page.
			AddThirdPartyPages(packagingWizardDetail?.LastPages, wizardBuilder);

			wizardBuilder.AddPage(
				new WizardPageReference<ICreateReturnPackageWizardData, ProcessingWizardPage>(
					"CreateReturnPackageWizard_ProcessingPage",
					StringResources.CreateReturnPackageWizard_ProcessingPage_Name,
					StringResources.CreateReturnPackageWizard_ProcessingPage_Description,
					ImageResources.CreateReturnPackage_Icon,
					"Create_Return_Package_Creating_Return_Package"));

			_wizard = wizardBuilder.BuildWizard(
				"CreateReturnPackageWizard",
				StringResources.CreateReturnPackageWizard_Title,
				_wizardData,
				ImageResources.CreateReturnPackage_Icon);

			// Only published projects get the handler that resumes synchronization.
			if (_wizardData.Project.IsPublished)
			{
				_wizard.Canceled += WizardFinishedOrCancelled;
				_wizard.Finished += WizardFinishedOrCancelled;
			}

			return _wizard;
		}

		/// <summary>
		/// Stores data, then pushes each custom entry onto it by key; a null dictionary leaves the
		/// data as passed in.
		/// </summary>
		private void SetWizardData(
			ICreateReturnPackageWizardData data,
			Dictionary<string, object> customData)
        {
            _wizardData = data;

            if (customData != null)
            {
				foreach (var dataKey in customData.Keys)
				{
					_wizardData.SetCustomData(dataKey, customData[dataKey]);
				}
			}
		}

		/// <summary>
		/// Each page is wrapped so it fits the builder's page type, keeping list order and the
		/// page's own Id, Title, Description and Icon.
		/// </summary>
		private static void AddThirdPartyPages(IList<ICustomWizardPage> pages, IWizardBuilder<ICreateReturnPackageWizardData> wizardBuilder)
		{
			if (pages == null)
			{
				return;
			}

			foreach (var thirdPartyPage in pages)
			{
				var pageWrapper = new CustomWizardPageWrapper<ICreateReturnPackageWizardData>(thirdPartyPage);
				wizardBuilder.AddPage(
					new CustomWizardPageReference<ICreateReturnPackageWizardData, CustomWizardPageWrapper<ICreateReturnPackageWizardData>>(
						pageWrapper,
						thirdPartyPage.Id,
						thirdPartyPage.Title,
						thirdPartyPage.Description,
						thirdPartyPage.Icon));
			}
		}

		/// <summary>
		/// Shared by both events so the cleanup runs whichever way the wizard closes.
		/// </summary>
		private void WizardFinishedOrCancelled(object sender, System.EventArgs e)
        {
            _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();

            // Detaching from both events before _wizard is nulled keeps the handler from running
            // again for this wizard.
            _wizard.Canceled -= WizardFinishedOrCancelled;
            _wizard.Finished -= WizardFinishedOrCancelled;

            _wizard = null;
            _wizardData = null;
        }
	}
}
